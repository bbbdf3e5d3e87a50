/*
 * At start it picks dawn or dust with equal odds and applies that colour to the ambient sky and
 * fog, plus the matching skybox, through RenderSettings.
 */
using System;
using UnityEngine;

public class SceneColour : MonoBehaviour
{

    public bool isDawn, isDust;
    public Color Dust, Dawn;
    public Material DustSkyBox, DawnSkyBox;

    // Use this for initialization
    void Start()
    {

        // With int arguments, Range(0, 2) returns only 0 or 1.
        int value = UnityEngine.Random.Range(0, 2);

        if (value == 0)
            isDawn = true;
        else
            isDust = true;

        LevelColour_Change();

    }

    // Update is called once per frame
    void Update()
    {



    }

    void LevelColour_Change()
    {
        if (isDawn)
        {
            RenderSettings.ambientSkyColor = Dawn;
            RenderSettings.fogColor = Dawn;
            RenderSettings.skybox = DawnSkyBox;
        }
        // This is checked after dawn, so if an inspector flag leaves both true, dust wins.
        if (isDust)
        {
            RenderSettings.ambientSkyColor = Dust;
            RenderSettings.fogColor = Dust;
            RenderSettings.skybox = DustSkyBox;
        }
    }




}
