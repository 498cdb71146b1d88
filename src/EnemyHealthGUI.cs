/*
 * Keeps an enemy's health and, for a second after each hit, draws a health bar and name above it
 * in screen space. FireWeapon sends ApplyDamage to objects tagged Enemy. Update rescales the bar
 * from health, and OnGUI projects a point offset from this object through the main camera, then
 * draws a box, a texture and a label there. Die spawns the death effects, removes the object, and
 * messages the player when no other enemy is left.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class EnemyHealthGUI : MonoBehaviour {
public string playerName; 
public float adjustmentZ = 1.5f;
public float adjustmentY = 1.5f;
public float maxHealth = 100;
public float health = 100 ;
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
public GameObject deadPrefab ; 
public bool isInView = false;
private int hits;
private GUIStyle myStyle = new GUIStyle();

void Awake () {
    myTransform = transform;
    myCamera = Camera.main;
    myStyle.normal.textColor = Color.green;
    myStyle.fontSize = 10 ; 
    myStyle.fontStyle = FontStyle.Normal ; 
    myStyle.clipping = TextClipping.Overflow ;
    GUI.color = Color.yellow ; 
    isInView = false ;
    

}

void Update () {
     // With health 50, maxHealth 100 and scale 80, the bar is 40 pixels long.
     healthBarLength = (health / maxHealth)* healthBarScale;
}
   
/// <summary>
/// A hit shows the bar for one second after the latest hit, then hides it.
/// </summary>
IEnumerator ApplyDamage(float damage) { 
 int hit = ++hits;
 health -= damage;
 Debug.Log ("HIT");
 // Any health below 1 counts as death, so 0.5 left still kills.
 if(health < 1) {
    Die ();
 }
 isInView = true ; 
 yield return new WaitForSeconds(1.0f);
 if(hit == hits) isInView = false ; 
}

void OnGUI () {
    if(!isInView) return ; 
    worldPosition = new Vector3(myTransform.position.x, myTransform.position.y + adjustmentY, myTransform.position.z + adjustmentZ);
    screenPosition = myCamera.WorldToScreenPoint(worldPosition);
    // GUI y grows downward while screen y grows upward, hence Screen.height minus y. healthBarLeft
    // / 2 is integer division, placing the box 55 pixels left of the point. The box is scale + 4
    // wide so it frames the bar.
    GUI.Box(new Rect(screenPosition.x - healthBarLeft / 2, Screen.height - screenPosition.y - barTop, healthBarScale + 4, healthBarHeight), "");
    // The texture sits 2 pixels inside the box and is 4 pixels shorter, so a full 80-pixel bar
    // fills the box's inside.
    GUI.DrawTexture(new Rect(screenPosition.x - healthBarLeft / 2 + 2, Screen.height - screenPosition.y - barTop + 2, healthBarLength, healthBarHeight - 4), healthTex);
    // The label starts 110 / 2.5 = 44 pixels left of the point and 18 pixels above it.
    GUI.Label(new Rect(screenPosition.x - labelWidth / 2.5f, Screen.height - screenPosition.y - labelTop, labelWidth, labelHeight), playerName, myStyle);
}

void Die(){
    Instantiate(deathFX, transform.position, transform.rotation);
    Instantiate(deadPrefab, transform.position, transform.rotation) ; 
    Destroy(this.gameObject) ;
    // This enemy is still found until the frame ends: one found means none other is left.
    if(GameObject.FindGameObjectsWithTag("Enemy").Length == 1)
        GameObject.FindWithTag("Player").SendMessage("youWin");
}
}
