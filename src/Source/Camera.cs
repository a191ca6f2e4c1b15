/*
 * Moves the attached object each frame toward one of two target objects and adds a small random
 * drift on x and y. The target is picked by the string CamPos_Current. Escape switches the target
 * back to Home, or quits the application when already at Home. A left click on the left half of
 * the screen loads scene 1; on the right half it switches the target to Carage.
 */
using UnityEngine;


[System.Serializable]
public class Camera : MonoBehaviour
{
	public GameObject CamPos_Home = null;
	public GameObject CamPos_Carage = null;
	
	float XS = 0.0f;
	float YS = 0.0f;
	
	float BeginX = 0.0f;
	float BeginY = 0.0f;
	
	string CamPos_Current = "Home";
	// Use this for initialization
	public void Start ()
	{
		BeginX = -0.3506429f;
		BeginY = -1.874434f;
		
	}
	
	// Update is called once per frame
	public void Update ()
	{
		Debug.Log( "ll" );
		
		if(Input.GetKeyDown("escape") == true)
		{	
			if(CamPos_Current == "Home")
			{	
				Application.Quit();
			}
			else
			{
				CamPos_Current = "Home";
			}
		}
		
		if(Input.GetMouseButtonDown(0) == true)
		{	
			if(Input.mousePosition.x < Screen.width / 2)
			{
				Application.LoadLevel(1);
			}
			else
			{
				CamPos_Current = "Carage";
			}
		}
		
		
		Transform tmpPos = CamPos_Home.transform;
		if(CamPos_Current == "Home")
			tmpPos = CamPos_Home.transform;
		else
			tmpPos = CamPos_Carage.transform;
		
		// The drift speeds gain a random amount scaled by frame time. Below, they are multiplied
		// by 0.9 each frame, so the drift fades unless new random terms keep adding up.
		XS += Random.Range(-6.0f, 6.0f) * Time.deltaTime;
		YS += Random.Range(-4.0f, 4.0f) * Time.deltaTime;
		
		Vector3 tmpVec = this.transform.position;
		tmpVec.x = this.transform.position.x + XS * Time.deltaTime;
		this.transform.position = tmpVec;
		
		tmpVec = this.transform.position;
		tmpVec.y = this.transform.position.y + YS * Time.deltaTime;
		this.transform.position = tmpVec;
		
		XS *= 0.9f;
		YS *= 0.9f;
		
		tmpVec = this.transform.position;
		// Each axis closes deltaTime*2 of the remaining gap per frame: at deltaTime 0.02 that is
		// 4% of the distance to the target.
		tmpVec.x = this.transform.position.x + (tmpPos.transform.position.x - this.transform.position.x) * (Time.deltaTime * 2);
		this.transform.position = tmpVec;
		
		tmpVec = this.transform.position;
		tmpVec.y = this.transform.position.y + (tmpPos.transform.position.y - this.transform.position.y) * (Time.deltaTime * 2);
		this.transform.position = tmpVec;
		
		tmpVec = this.transform.position;
		tmpVec.z = this.transform.position.z + (tmpPos.transform.position.z - this.transform.position.z) * (Time.deltaTime * 2);
		this.transform.position = tmpVec;
		
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, tmpPos.transform.rotation, (Time.deltaTime * 2));
	}
}
