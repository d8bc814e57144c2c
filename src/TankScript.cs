/*
 * Drives a tank turret that is aimed through its camera. Each frame, mouse-axis input turns hidden
 * target transforms, and the turret, barrel and camera ease toward them. Every 0.2 s a ray along
 * the camera's forward axis updates the aiming text and crosshair colour and stores the distance.
 * FireCannon starts a reload and plays effects, then casts a new ray at once or after 0.12 s. That
 * ray spawns an explosion, wrecks cars, scores, may trigger friendly speech, and flags the game
 * end on layers 12 or 13.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class TankScript : MonoBehaviour
{
	public Animator AnimTank;
	public MainStop ScriptMainStop;
	public Ferinds_Player Scriptferinds_Player;

    /// <summary>
    /// Each visible part has a B/Lerp partner: input rotates the partner directly, and the visible
    /// part is lerped toward it, which smooths the motion.
    /// </summary>
    [System.Serializable]public class ForRotate
    {
        [Header("Rotate HeadCannon Left Or Rhit")]
    	public Transform A_HeadCannonTank;
    	public Transform BLerpCannonTank;
    	public float SppedRotateTank; 
    	public float XHeadCanon;
    	

        [Header("Rotate Cannon Up Or Dawn")]
    	public Camera ThisCameraTank;
    	public Transform A_Cannon;
    	public Transform B_LerpCannon;
    	public Transform LerpCamera;
    	/// <summary>
    	/// Accumulated pitch targets in degrees; input changes only x, and Start seeds them from
    	/// the starting angles.
    	/// </summary>
    	public Vector3 InputRotateCannon;
    	public Vector3 InputRotateCamera;
    	public Slider SliderForZoomCannon;
        public Slider SliderSpped;
    }
    public ForRotate ThisClaasForRotate;

    /// <summary>
    /// TimeForShooting counts down from 10 after each shot, and BarFireCannon shows it as
    /// TimeForShooting/10. ColorPoint needs at least two entries: 0 for neutral aim and 1 for a
    /// car.
    /// </summary>
    [System.Serializable]public class ForeFire
    {
    	public Button ButtonFireCannon;
    	public AudioSource AudioFire;
    	public ParticleSystem EffectFireCannon;
    	public GameObject InstaExplosion;
    	public bool BoolFireGun;
    	public float TimeForShooting;
    	public Text UI_TextInform;
    	public Image BarFireCannon;
    	public Image PountCannon;
    	public Color[] ColorPoint;
    	
    }
    public ForeFire ThisClaasForFireCannon;

    public RaycastHit Hit;
    private float DistanceToHit;
    /// <summary>
    /// Holds 0 to 7, because the int upper bound of Random.Range is excluded; it is rerolled every
    /// 4 s.
    /// </summary>
    private int RandSpeake;



	private void Start()
	{
		ThisClaasForRotate.InputRotateCannon = ThisClaasForRotate.B_LerpCannon.eulerAngles;
		ThisClaasForRotate.InputRotateCamera = ThisClaasForRotate.ThisCameraTank.transform.eulerAngles;
        // CheckTheSettings copies this slider into SppedRotateTank, so turn speed is 8 from the
        // first call at time zero and then follows the slider every 2.5 s.
        ThisClaasForRotate.SliderSpped.value = 8;
        InvokeRepeating("EffectFireCannon", 0.0f, 0.2f);
        InvokeRepeating("CheckTheSettings", 0.0f, 2.5f);
        InvokeRepeating("RandSpeakeEncouraging", 0.0f, 4);
	}

    void CheckTheSettings()
    {
            ThisClaasForRotate.SppedRotateTank = ThisClaasForRotate.SliderSpped.value;
    }

    void RandSpeakeEncouraging()
    {
        RandSpeake = Random.Range(0, 8);
    }

	private void Update()
	{
		RoteteThisTheCannonHead();

		// At 1.5 units per second, the 10-unit reload lasts about 6.7 s; for example, 5 units left
		// shows a half-filled bar.
		if(ThisClaasForFireCannon.BoolFireGun == true)
		{
			if(ThisClaasForFireCannon.TimeForShooting >= 0)
			{
				ThisClaasForFireCannon.TimeForShooting -= Time.deltaTime * 1.5f;
				ThisClaasForFireCannon.BarFireCannon.fillAmount = ThisClaasForFireCannon.TimeForShooting / 10;
			}

			else
			{
				ThisClaasForFireCannon.ButtonFireCannon.interactable = true;
			}
		}
		
	}



	void RoteteThisTheCannonHead()
	{
		// Turn per frame is axis × speed × frame time; for example, 1 × 8 × 0.02 s gives 0.16
		// degrees around the target's local z.
		ThisClaasForRotate.XHeadCanon = CrossPlatformInputManager.GetAxis("Mouse X") * ThisClaasForRotate.SppedRotateTank * Time.deltaTime;
		ThisClaasForRotate.BLerpCannonTank.Rotate(0, 0, ThisClaasForRotate.XHeadCanon);
		// The 2·Δt factor closes a small share of the remaining gap each frame, so the head trails
		// its target smoothly.
		ThisClaasForRotate.A_HeadCannonTank.rotation = Quaternion.Lerp(ThisClaasForRotate.A_HeadCannonTank.rotation , ThisClaasForRotate.BLerpCannonTank.rotation, 2.0f * Time.deltaTime);
        
        
		ThisClaasForRotate.InputRotateCannon.x -= CrossPlatformInputManager.GetAxis("Mouse Y") * ThisClaasForRotate.SppedRotateTank * Time.deltaTime;
		// The barrel target copies the head's y and z, so its pitch stays aligned with the current
		// turret heading.
		ThisClaasForRotate.B_LerpCannon.eulerAngles = new Vector3(ThisClaasForRotate.InputRotateCannon.x, ThisClaasForRotate.A_HeadCannonTank.eulerAngles.y, ThisClaasForRotate.A_HeadCannonTank.eulerAngles.z);
	    ThisClaasForRotate.A_Cannon.rotation = Quaternion.Lerp(ThisClaasForRotate.A_Cannon.rotation, ThisClaasForRotate.B_LerpCannon.rotation, 0.9f * Time.deltaTime);
	    // The clamp runs after the angle is applied, so it bounds the value used on the next
	    // frame.
	    ThisClaasForRotate.InputRotateCannon.x = Mathf.Clamp(ThisClaasForRotate.InputRotateCannon.x, 255.5f, 275.0757f);
        
        
	    // The same Mouse Y input also pitches the camera, so barrel and view tilt together. The
	    // camera is limited to -14..6 degrees and eases faster, at 1.5·Δt against 0.9·Δt.
	    ThisClaasForRotate.InputRotateCamera.x -= CrossPlatformInputManager.GetAxis("Mouse Y") * ThisClaasForRotate.SppedRotateTank * Time.deltaTime;
	    ThisClaasForRotate.LerpCamera.eulerAngles = new Vector3(ThisClaasForRotate.InputRotateCamera.x, ThisClaasForRotate.A_HeadCannonTank.eulerAngles.y, ThisClaasForRotate.A_HeadCannonTank.eulerAngles.z);
	    ThisClaasForRotate.ThisCameraTank.transform.rotation = Quaternion.Lerp(ThisClaasForRotate.ThisCameraTank.transform.rotation, ThisClaasForRotate.LerpCamera.rotation, 1.5f * Time.deltaTime);
	    ThisClaasForRotate.InputRotateCamera.x = Mathf.Clamp(ThisClaasForRotate.InputRotateCamera.x, -14, 6);
        
	    ThisClaasForRotate.ThisCameraTank.fieldOfView = ThisClaasForRotate.SliderForZoomCannon.value;
        
	}


	void EffectFireCannon()
	{
		// This ray is cast every 0.2 s and sets DistanceToHit, which FireCannon later uses to choose
		// the impact delay. DistanceToHit keeps its last value whenever the ray misses.
		if(Physics.Raycast(ThisClaasForRotate.ThisCameraTank.transform.position, ThisClaasForRotate.ThisCameraTank.transform.forward, out Hit))
		{
			DistanceToHit = Vector3.Distance(ThisClaasForRotate.ThisCameraTank.transform.position,Hit.point);
			DistanceToHit = Mathf.Round(DistanceToHit);

			// Cars get the shoot prompt and colour 1. Other tags except Ferind_Player get plain
			// distance and colour 0. Ferind_Player keeps the previous text unless the layer test
			// rewrites it.
			if(Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
			{
				ThisClaasForFireCannon.UI_TextInform.text = "• Terrorist car \n" + "• Distance :" + DistanceToHit + ".M \n<color=red>• Shoot Now..</color>";
				ThisClaasForFireCannon.PountCannon.color = ThisClaasForFireCannon.ColorPoint[1];
			}

			else if(Hit.transform.gameObject.tag != "Ferind_Player")
			{
				ThisClaasForFireCannon.UI_TextInform.text = "• Distance : " + DistanceToHit + ".M";
				ThisClaasForFireCannon.PountCannon.color = ThisClaasForFireCannon.ColorPoint[0];
			}

			// This runs after the tag tests, so the warning for layers 12 and 13 overwrites any
			// text set above.
			if(Hit.transform.gameObject.layer == 13 || Hit.transform.gameObject.layer == 12)
			{
				if(Hit.transform.gameObject.tag == "Ferind_Player")
				{
					ThisClaasForFireCannon.UI_TextInform.text = "• Distance : " + DistanceToHit + ".M \n" +
					"• Baiyommy \n" + "<color=red>• Don't Shoot By The Cannon Otherwise You Lose</color>";	
				}

				else
				{
					ThisClaasForFireCannon.UI_TextInform.text = "• Distance : " + DistanceToHit + ".M \n" +
					"<color=red>• Don't Shoot By The Cannon Otherwise You Lose</color>";
				}	
			}
		}

		else
		{
			FalseEffectPintWearpon();
		}
	}

	void FalseEffectPintWearpon()
	{
		ThisClaasForFireCannon.UI_TextInform.text = "• Distance : +1000.M";
		ThisClaasForFireCannon.PountCannon.color = ThisClaasForFireCannon.ColorPoint[0];
	}



	public void FireCannon()
	{
		ThisClaasForFireCannon.TimeForShooting = 10;

		ThisClaasForFireCannon.BoolFireGun = true;

		ThisClaasForFireCannon.BarFireCannon.fillAmount = ThisClaasForFireCannon.TimeForShooting / 10;

		ThisClaasForFireCannon.EffectFireCannon.Play();

		ThisClaasForFireCannon.AudioFire.Play();

		ThisClaasForFireCannon.ButtonFireCannon.interactable = false;

        AnimTank.SetTrigger("FireCannon");

		// Because DistanceToHit is rounded, 34.6 m counts as 35 and gets the 0.12 s delay, while
		// 20 m hits at once.
		if(DistanceToHit >= 35)
		{
			Invoke("EffectActerFireCannon", 0.12f);
		}

		else if(DistanceToHit <= 35)
		{
			EffectActerFireCannon();
		}
	}



	void EffectActerFireCannon()
	{
		// A fresh ray is cast at impact time, so after the delay it can hit something other than
		// what the aiming ray reported.
		if(Physics.Raycast(ThisClaasForRotate.ThisCameraTank.transform.position, ThisClaasForRotate.ThisCameraTank.transform.forward, out Hit))
		{
			GameObject InstaExplosion = Instantiate(ThisClaasForFireCannon.InstaExplosion, Hit.point, Quaternion.identity);
			Destroy(InstaExplosion, 3.0f);

	         if(Hit.transform.gameObject.tag == "Terrain")
	         {
	         }
            
            else if(Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
            {
            	Car ScriptCar = Hit.transform.gameObject.GetComponent<Car>();

	            Rigidbody CarRigidbody = Hit.transform.gameObject.GetComponent<Rigidbody>();
	            
	            ScriptCar.HealthCar = 0;
	            ScriptMainStop.ScoreCar += 1;
	            
	            // The car is launched at 15 units along its own up axis, and its angles get a
	            // random offset of length up to 7.5.
	            CarRigidbody.velocity = Hit.transform.TransformDirection(Vector3.up * 15.0f);
	            CarRigidbody.transform.eulerAngles += Random.insideUnitSphere * 7.5f;


	          // Only the friendly speech depends on Scriptferinds_Player; the wreck is removed 20 s
	          // later either way.
	          if(Scriptferinds_Player != null)
	          {
	               // RandSpeake is 0 to 7, so speech 0 takes values 0–2, speech 6 takes 3–5, and
	               // speech 7 takes 6–7.
	               if(RandSpeake >= 0 && RandSpeake <= 2)
	               {
                     Scriptferinds_Player.namberSpeaks = 0;
	               }

	               else if(RandSpeake >= 3 && RandSpeake <= 5)
	               {
                     Scriptferinds_Player.namberSpeaks = 6;
	               }

	               else if(RandSpeake >= 6 && RandSpeake <= 8)
	               {
                     Scriptferinds_Player.namberSpeaks = 7;
	               }
	               

	               Scriptferinds_Player.TimeToSpeakNow = 0.5f;
	               Scriptferinds_Player.TimeToHideStringWoord = 8.0f;
	               Scriptferinds_Player.TalkNow = true;
	          }
	          Destroy(ScriptCar.gameObject, 20.0f);
            }

	        else if(Hit.transform.gameObject.tag == "Ferind_Player")
	        {	
	        }

	         // A cannon hit on layer 12 or 13 sets MainStop's end flag and outcome 3, even after
	         // the car handling above.
	         if(Hit.transform.gameObject.layer == 13 ||  Hit.transform.gameObject.layer == 12)
	         {
	         	ScriptMainStop.CalculateGameOverOrVictory = true;
	         	ScriptMainStop.DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 3;
	         }
		}
	}
	
}
