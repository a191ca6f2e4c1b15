/*
 * On pickup, spawns a particle effect flipped to 180 degrees on x and 1.3 units ahead on z, then
 * pushes the pickup 10 units back along z.
 */
using UnityEngine;

[System.Serializable]
public class PickUp_Repair : MonoBehaviour
{
	public ParticleSystem RepairParticle;
	
    public virtual void Start()
    {
	}
	
    public virtual void Update()
    {
    }
	
	public virtual void Pick ()
	{
		Quaternion tempRot = transform.rotation;
		Vector3 tempEuler = tempRot.eulerAngles;
		tempEuler.x = 180;
		tempRot.eulerAngles = tempEuler;
		Vector3 tempPos = transform.position;
		tempPos.z += 1.3F;
		Instantiate(RepairParticle , tempPos , tempRot);
		
		transform.position -= new Vector3(0, 0, 10);
		
        // Restores life to its full maximum rather than adding a fixed amount.
        GUI_Life.Life = GUI_Life.LifeMax;
	}
}
