/*
 * Tracks health against a starting total. The death flag changes only inside reduceHealth.
 */
using UnityEngine;

public class PlayerHealth {

	private int currentHealth;
	private int totalhealth;
	private bool isDead;

	public PlayerHealth(int totalhealth){
		this.totalhealth = totalhealth;
		currentHealth = totalhealth;
		isDead = false;
	}

	public int getTotalHealth(){
		return totalhealth;
	}

	public int getCurrentHealth(){
		return currentHealth;
	}

	public void setCurrentHealth(int health){
		currentHealth = health;
	}

	/// <summary>
	/// Once health is at or below zero, further hits are ignored. A hit can push health negative: 5
	/// minus 8 gives -3 and marks the player dead.
	/// </summary>
	public void reduceHealth(int healthDecrement){
		if (currentHealth > 0) {
			currentHealth -= healthDecrement;
			isDead = checkDeathStatus ();
		}
	}

	public void regenerateHealth(){
		// Regeneration stops at 20 whatever the total is, and it never clears isDead;
		// setCurrentHealth does not clear it either.
		if (currentHealth < 20) {
			currentHealth++;
		}
	}

	public bool getDeathStatus(){
		return isDead;
	}

	private bool checkDeathStatus(){
		if (currentHealth <= 0) {
			return true;
		}
		return false;
	}
}
