/*
 * Tracks a vehicle's health and reacts to damage according to its tag. Start fills health and
 * finds the HUD and the FreeModeHandler. For an enemy, Damage scales its health bar, and on
 * falling below zero it decrements the shared Constant.EnemyTaskLevelBase counter that
 * LevelBaseTask polls, turns off the enemy's driving and damage components and starts HideCar. For
 * the player, Damage feeds the HUD and opens the failed dialog once. HideCar swaps the intact
 * model for the wreck and later destroys enemies, while reSpawnPlayerCar and UpdateHealth restore
 * the player's health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour {

    /// <summary>
    /// Every health ratio here divides by this value, so it must be positive; Start copies it into
    /// currentHealth.
    /// </summary>
    public float startingHealth;
    public float currentHealth;
    public GameObject destroyedObjects, NotDestroyedObjects;
    public GameObject HealthBar;
    public GameObject SmokeParticle;
    public GameObject Wheel;

    GamePlayHud Menu;
    public GameObject BackCameraObject;
    bool isBackCameraOn;
    Vector3 healthBarScale;
    public LevelLoader Level_loader;
    public FreeModeHandler FreeMode_script;

    /// <summary>
    /// Damage keeps running after the player dies, so this flag stops the failed dialog from
    /// opening again.
    /// </summary>
    bool show_fail_once = false;

    public bool Isdead;

    // Use this for initialization
    void Start () {

		currentHealth = startingHealth;

        if (Application.loadedLevelName == Constant.GameplayScreen)
        {
            Menu = FindObjectOfType<GamePlayHud>().GetComponent<GamePlayHud>();
        }

        if (FindObjectOfType<FreeModeHandler>())
        {
            FreeMode_script = FindObjectOfType<FreeModeHandler>().GetComponent<FreeModeHandler>();
        }
        
	}

    public void Damage(float damage)
    {
        currentHealth -= damage;
        if (this.gameObject.tag == "Enemy")
        {
            healthBarScale = HealthBar.transform.localScale;
            // Example: startingHealth 100 and currentHealth 45 give a z scale of 0.45, which is at
            // or below 0.5, so smoke turns on.
            healthBarScale.z = currentHealth / startingHealth;
            HealthBar.transform.localScale = healthBarScale;
            // Death needs health strictly below zero. The enabled check stops a second kill from
            // being counted, because disabling this component does not stop other code from
            // calling Damage.
            if (currentHealth < 0 && this.gameObject.GetComponent<HealthScript>().enabled)
            {
                Constant.EnemyTaskLevelBase--;

                HealthBar.SetActive(false);
                gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
                gameObject.GetComponent<RCC_AICarController>().enabled = false;
                gameObject.GetComponent<EnemyDamage>().enabled = false;
                gameObject.GetComponent<HealthScript>().enabled = false;
                Wheel.SetActive(false);
                StartCoroutine(HideCar());
            }
            else if (currentHealth / startingHealth <= 0.5f)
            {
                SmokeParticle.SetActive(true);
            }
        }
        if (this.gameObject.tag == "Player")
        {
            if (Application.loadedLevelName == Constant.GameplayScreen)
            {
                Menu.UpdateHeealth(currentHealth / startingHealth);
            }

            if (currentHealth < 0)
            {
                Isdead = true;

                if (Application.loadedLevelName == Constant.GameplayScreen && !show_fail_once)
                {
                    show_fail_once = true;
                    Menu.ShowFailedDialog();
                } 

                StartCoroutine(HideCar());
            }
            else if (currentHealth / startingHealth <= 0.4f)
            {
                SmokeParticle.SetActive(true);
            }
        }
    }
    IEnumerator HideCar()
    {
        if (currentHealth < 0)
        {

				currentHealth = 0;
				NotDestroyedObjects.SetActive (false);
				yield return new WaitForSeconds (0.3f);
			destroyedObjects.SetActive(true);

        }
		yield return new WaitForSeconds(3.0f);

        // Enemies are destroyed about 3.3 seconds after dying; a player is destroyed only on the
        // home screen.
        if (Application.loadedLevelName == Constant.HomeScreen || this.gameObject.CompareTag("Enemy"))
        {
            if(Constant.Selected_Level == 14)
            {
                // FreeMode_script is set in Start only when a FreeModeHandler exists. On level 14,
                // each destroyed car raises its counter and writes the total into the first
                // child's Text.
                FreeMode_script.counter++;
                FreeMode_script.CurrentCounterText.transform.GetChild(0).gameObject.GetComponent<Text>().text = string.Empty + FreeMode_script.counter;
            }
            Destroy(this.gameObject);
            Resources.UnloadUnusedAssets();
        }
    }

    public void OnBackCamera()
    {
        if (isBackCameraOn)
        {
            BackCameraObject.SetActive(false);
            gameObject.GetComponent<RadarSystem>().enabled = true;
            isBackCameraOn = false;
        }
        else
        {
            BackCameraObject.SetActive(true);
            gameObject.GetComponent<RadarSystem>().enabled = false;
            isBackCameraOn = true;
        }
    }

    public void reSpawnPlayerCar()
    {
        // Example: startingHealth 100 respawns the car at 50. Resetting rotation and lifting it 3
        // units sets the car upright above the spot where it lay.
        currentHealth = startingHealth/2;
        Menu.UpdateHeealth(currentHealth / startingHealth);

        NotDestroyedObjects.SetActive(true);
        destroyedObjects.SetActive(false);
        SmokeParticle.SetActive(false);
        transform.rotation = Quaternion.identity;
        transform.position  = new Vector3(transform.position.x , transform.position.y + 3,transform.position.z);
    }

    public void UpdateHealth()
    {
        // Adds 30% of current health, not of the maximum: 40 becomes 52, 90 becomes 117 and is
        // capped at 100, and 0 stays 0.
        currentHealth += (currentHealth * 30 / 100);
        if(currentHealth >= startingHealth)
        {
            currentHealth=startingHealth;
        }

        Menu.UpdateHeealth(currentHealth / startingHealth);
    }
}
