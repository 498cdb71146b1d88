/*
 * Keeps the player's health and draws its bar and name above the player on every GUI pass.
 * ApplyDamagePlayer lowers health, and Update rescales the bar. Below 1 health, Die deactivates
 * every Enemy-tagged object, spawns effects, broadcasts PlayerLost with 0 to the object named
 * LevelLost, and destroys the player. youWin, which EnemyHealthGUI sends to the Player-tagged
 * object, waits two seconds and loads World-01.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class PlayerHealthGUI : MonoBehaviour {
public string playerName ; 
public float adjustmentZ = 1.5f;
public float adjustmentY = 1.5f;
public float maxHealth = 100;
public float playerHealth = 100 ;

private Vector3 worldPosition = new Vector3();
private Vector3 screenPosition = new Vector3();

private Transform myTransform;
private Camera myCamera ;

public Texture2D healthTex ;
public int healthBarHeight = 10;
public int healthBarScale = 80;


private int barTop = 1;
private float healthBarLength = 100 ;

private int labelTop = 18 ; 
private int labelWidth = 110 ; 
private int labelHeight = 15 ; 


private int healthBarLeft = 110 ;


public GameObject deathFX; 

public GameObject deadPlayerPrefab ; 
public GameObject objWithEndLevelScript; 
private GUIStyle myStyle = new GUIStyle();

void Awake () {
    myTransform = transform;
    myCamera = Camera.main;
    myStyle.normal.textColor = Color.white;
    myStyle.fontSize = 12 ; 
    myStyle.fontStyle = FontStyle.Bold ; 
    myStyle.clipping = TextClipping.Overflow ;

	// Replaces any Inspector value with the scene object named LevelLost, which Die later
	// messages.
	objWithEndLevelScript = GameObject.Find("LevelLost"); 

}

void Update () {
     
     // With playerHealth 25, maxHealth 100 and scale 80, the bar is 20 pixels long.
     healthBarLength = (playerHealth / maxHealth)* healthBarScale;

}


  


void ApplyDamagePlayer(float playerDamage) { 
    playerHealth -= playerDamage;
    Debug.Log ("You've been hit");
    // Health below 1, not at or below 0, ends the player: 0.5 left still counts as dead.
    if(playerHealth < 1) {
       Die ();
    }
   
}
   
void OnGUI () {
    worldPosition = new Vector3(myTransform.position.x, myTransform.position.y + adjustmentY, myTransform.position.z + adjustmentZ);
    screenPosition = Camera.main.WorldToScreenPoint(worldPosition);
    GUI.Box(new Rect(screenPosition.x - healthBarLeft / 2, Screen.height - screenPosition.y - barTop, healthBarScale + 4, healthBarHeight), "");
    GUI.DrawTexture(new Rect(screenPosition.x - healthBarLeft / 2 + 2, Screen.height - screenPosition.y - barTop + 2, healthBarLength, healthBarHeight - 4), healthTex);

	// 110 / 6 is integer division, so the label starts 18 pixels left of the point.
	GUI.Label(new Rect(screenPosition.x - labelWidth / 6, Screen.height - screenPosition.y - labelTop, labelWidth, labelHeight), playerName, myStyle);
}



void Die(){
  GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy"); //find all enemies and set to active = false;
  // Deactivated enemies stop running their scripts, so none keep acting once the player is gone.
  foreach(GameObject enemy in enemies ) { enemy.active = false; }
	
  Instantiate(deathFX, transform.position, transform.rotation);
    Instantiate(deadPlayerPrefab, transform.position, transform.rotation) ; 
	// BroadcastMessage reaches LevelLost and all its children.
	objWithEndLevelScript.BroadcastMessage("PlayerLost", 0);
    Destroy(this.gameObject) ;
   
}

/// <summary>
/// This runs as a coroutine on the player, so if the player is destroyed within the two seconds,
/// the scene load never happens.
/// </summary>
IEnumerator youWin(){

	Debug.Log("YOU WIN"); 
	yield return new WaitForSeconds(2.0f); 
    Application.LoadLevel("World-01"); 

}
}
