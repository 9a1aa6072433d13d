using UnityEngine;

[System.Serializable]
public class CharacterMotorSliding
{
    public bool enabled;
	
    // How fast does the character slide on normal surfaces?
    public float slidingSpeed;
	
    // How much can the player control the sliding direction?
    // If the value is 0.5 the player can slide sideways with half the speed of the downwards sliding speed.
    public float sidewaysControl;
	
    // How much can the player influence the sliding speed?
    // If the value is 0.5 the player can speed up to half the normal sliding speed.
    public float speedControl;
	
	 
    /// <summary>
    /// With these defaults the player can change the sliding speed of 15 by up to 6, and can slide
    /// sideways as fast as downwards.
    /// </summary>
    public CharacterMotorSliding (){
	enabled = true;
		// How fast does the character slide on normal surfaces?
		slidingSpeed = 15;
		
		// How much can the player control the sliding direction?
		// If the value is 0.5 the player can slide sideways with half the speed of the downwards sliding speed.
		sidewaysControl = 1.0f;
		
		// How much can the player influence the sliding speed?
		// If the value is 0.5 the player can speed up to half the normal sliding speed.
		speedControl = 0.4f;
}
}
