/*
 * Picks a random material at start from indices 1 to Length-1; index 0 is never chosen.
 */
using UnityEngine;

public class MaterialChange : MonoBehaviour {

    public Material[] CarMaterial;

    void Start()
    {
        
        int RandomNumber = UnityEngine.Random.Range(1, CarMaterial.Length);
        
        gameObject.GetComponent<MeshRenderer>().material = CarMaterial[RandomNumber] ;       
    }
}
