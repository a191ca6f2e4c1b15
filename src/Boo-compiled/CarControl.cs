/*
 * Drives a player car that moves forward on its own every frame. It advances the car along z at a
 * speed that settles between 40 and 41, and moves a lane target sideways from touches or arrow
 * keys. The car body slides and tilts toward that target and can follow a jump arc. Raycasts from
 * the body handle contacts by collider tag, fire a gun at tanks and police ahead while ammo lasts,
 * read the street type below, and score close side passes. Static fields share speed, score,
 * street width, shield time, ammo and the frame counter with other scripts. NewScore shows each
 * score change on two floating labels in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

		

		[Serializable]
		public class CarControl : MonoBehaviour
		{
			/// <summary>
			/// Forward speed in units per second. It is static, so other scripts can change it;
			/// Update raises it toward 40 and lowers it when it goes above 41.
			/// </summary>
			[NonSerialized]
			public static Single CarSpeed;
			
			/// <summary>
			/// Vertical speed of the body. A positive value written here starts a jump, which
			/// Update slows by 30 per second until the body is back at rest height.
			/// </summary>
			[NonSerialized]
			public static Single CarJumpSpeed;
			
			private Single CarAccel;
			
			/// <summary>
			/// The x position of this object is the lane the body steers toward. Each input moves
			/// it one unit, and it is kept within plus or minus ThisStreetEntireW.
			/// </summary>
			public GameObject CarTarget;
			
			public GameObject CarBody;
			
			public GameObject CarRotation;
			
			public GameObject BackWhell;
			
			public GameObject FrontWhell;
			
			public ParticleSystem TopraxL;
			
			public ParticleSystem TopraxR;
			
			/// <summary>
			/// Time of the last off-road penalty, so the -50 penalty applies at most once per
			/// second.
			/// </summary>
			private Single LastTopraxTime;
			
			public ParticleSystem ParticleTasadof;
			
			public ParticleSystem ParticleTasadof2;
			
			[NonSerialized]
			public static SafeFloat Score = new SafeFloat(0);
			
			[NonSerialized]
			public static String ThisStreetType = "ss";
			
			/// <summary>
			/// Half-width limit for the target's x. It is 2.5 on most streets and 1.5 on StreetG.
			/// </summary>
			[NonSerialized]
			public static Single ThisStreetEntireW = 2.5f;
			
			public GameObject PU_Shield;
			
			public TextMesh GUI_Score;
			
			private Single LayiScore;
			
			/// <summary>
			/// Shield display scale. It changes by 0.1 per frame, growing toward 1 while the shield
			/// runs and shrinking back toward 0.2 after.
			/// </summary>
			private Single PU_ShieldScale = 0.1f;
			
			/// <summary>
			/// Seconds of shield left. It counts down every frame, and the shield shows while it is
			/// above zero.
			/// </summary>
			[NonSerialized]
			public static Single PU_ShieldTime;
			
			/// <summary>
			/// Number of qualifying close passes in the current chain. It sets both the bonus size
			/// and the pitch of the bonus sound.
			/// </summary>
			private Int32 LayiNum;
			
			private String LayiLastDir = "Left";
			
			private String LayiOldDir = "None";
			
			/// <summary>
			/// True once no vehicle is beside the car on either side, which arms the next
			/// close-pass check.
			/// </summary>
			private Boolean IsNewCar = true;
			
			public TextMesh GUI_LayiScore;
			
			public TextMesh GUI_ZScore;
			
			public TextMesh GUI_ZScore2;
			
			/// <summary>
			/// Switches between the two score labels so that two changes close together both stay
			/// on screen.
			/// </summary>
			private Boolean GUI_ZScoreIndex = true;
			
			/// <summary>
			/// Root z at the last frame, used to add distance travelled to the score.
			/// </summary>
			private Single ZScorePos;
			
			private Int32 ZScoreDist = 20;
			
			/// <summary>
			/// The flags ending in Down hold this frame's touch state. The flags without Down latch
			/// a press, so holding a finger moves only one lane.
			/// </summary>
			private Boolean isLeftFinger;
			
			private Boolean isLeftFingerDown;
			
			private Boolean isRightFinger;
			
			private Boolean isRightFingerDown;
			
			/// <summary>
			/// Cycles through 0 to 6, a seven-frame loop. The ground check runs on frame 0 and the
			/// gun check on frame 5, which spreads out the raycasts.
			/// </summary>
			[NonSerialized]
			public static Int32 FrameDrop;
			
			public GameObject PlayerGun;
			
			[NonSerialized]
			public static Int32 GunAmmo;
			
			/// <summary>
			/// Time of the last shot that hit something. GunRate is the minimum number of seconds
			/// between shots.
			/// </summary>
			private Single LastGun;
			
			private Int32 GunRate = 1;
			
			private Int32 Mask_AllCars;
			
			private Int32 Mask_Tanks;
			
			private Int32 Mask_Grounds;
			
			private Int32 FingerCount;
			
			private Single MyDeltaTime;
			
			private Single RotateTmp;
			
			private RaycastHit hit;
			
			private Vector3 RayPos;
			
			private Vector3 GunRay;
			
			private RaycastHit hitL;
			
			private Single LCar;
			
			private RaycastHit hitR;
			
			private Single RCar;
			
			/// <summary>
			/// Builds the layer masks. Mask_Tanks covers layers 8 and 11 (256 + 2048 = 2304),
			/// Mask_Grounds covers layer 9, and Mask_AllCars covers layers 8, 10 and 11. It also
			/// records the starting z for distance scoring and empties the ammo.
			/// </summary>
			public virtual void Start()
			{
				Mask_Tanks = (( 1 << 8 ) + ( 1 << 11 ));
				Mask_Grounds = ( 1 << 9 );
				Mask_AllCars = ( ( 1 << 8 ) + ( 1 << 10 ) + ( 1 << 11 ) );
				ZScorePos = transform.position.z;
				GunAmmo = 0;
			}
			
			public virtual void Update()
			{
				FrameDrop ++;
				if ((FrameDrop > 6))
				{
					FrameDrop = 0;
				}
				// Nothing moves until one second after LevelMenu.StartTime.
				if ((LevelMenu.StartTime + 1 >= Time.time))
				{
					return;
				}
				
				// The gun slides 0.02 per frame in z and y. It retracts to its lower limit while
				// there is no ammo and extends to its upper limit while there is ammo.
				if (((PlayerGun.transform.localPosition.z > 0.1772492f) 
							&& GunAmmo == 0))
				{
					PlayerGun.transform.localPosition = PlayerGun.transform.localPosition with { z = PlayerGun.transform.localPosition.z - 0.02f, y = PlayerGun.transform.localPosition.y - 0.02f };
				}
				else
				{
					if (((PlayerGun.transform.localPosition.z < 0.3332143f) 
								&& GunAmmo > 0))
					{
						PlayerGun.transform.localPosition = PlayerGun.transform.localPosition with { z = PlayerGun.transform.localPosition.z + 0.02f, y = PlayerGun.transform.localPosition.y + 0.02f };
					}
				}
				
				// A copy of the frame time capped at 0.1 s. Only the tilt rotations use it, so a
				// long frame cannot spin the body far.
				MyDeltaTime = Time.deltaTime;
				if ((MyDeltaTime >= 0.1f))
				{
					MyDeltaTime = 0.1f;
				}
				
				// Below 40 the speed gains 5 per second; from 0 it reaches 40 in about 8 s. Above
				// 41 it loses 2 per second. Between 40 and 41 it is left alone.
				if ((CarSpeed < 40))
				{
					CarSpeed += ( 5 * Time.deltaTime );
				}
				else
				{
					if ((CarSpeed > 41))
					{
						CarSpeed -= ( 2 * Time.deltaTime );
					}
				}
				
				((AudioSource) CarBody.GetComponent(typeof(AudioSource))).audio.pitch = ( 0.5f + ( CarSpeed / 50 ) );
				// Moves the root forward by speed times frame time. This movement also feeds the
				// distance score below.
				transform.position = transform.position with { z = transform.position.z + ( CarSpeed * Time.deltaTime ) };
				CarBody.transform.position = CarBody.transform.position with { y = CarBody.transform.position.y + ( CarJumpSpeed * Time.deltaTime ) };
				if ((CarBody.transform.position.y > 0.1568688f))
				{
					CarJumpSpeed -= ( Time.deltaTime * 30 );
				}
				
				// Keeps the body from sinking below rest height and ends the jump there.
				if ((CarBody.transform.position.y < 0.1568688f))
				{
					CarJumpSpeed = 0;
					CarBody.transform.position = CarBody.transform.position with { y = 0.1568688f };
				}
				
				// The back wheel spins as if the speed were at least 15, even when the car is
				// slower.
				if ((CarSpeed < 5))
				{
					BackWhell.transform.Rotate(( ( 15 * Time.deltaTime ) * 130 ), 0, 0);
				}
				else
				{
					BackWhell.transform.Rotate(( ( CarSpeed * Time.deltaTime ) * 130 ), 0, 0);
				}
				
				FrontWhell.transform.Rotate(( ( CarSpeed * Time.deltaTime ) * 130 ), 0, 0);
				// Input is read only while time scale is above 0.2, so steering is ignored during
				// slow motion or a pause.
				if ((Time.timeScale > 0.2f))
				{
					isLeftFingerDown = false;
					isRightFingerDown = false;
					FingerCount = 0;
					{
						Touch[] touches = Input.touches;
						int touchCount = touches.Length;
						for (int index = 0; index < touchCount; index ++)
						{
							Touch touch = touches[index];
							// Touches in the left half of the screen count as left and touches in
							// the right half count as right. A touch exactly at the centre line
							// counts for neither side.
							if ((((touch.phase != TouchPhase.Ended) 
										&& touch.phase != TouchPhase.Canceled) 
										&& touch.position.x < ( Screen.width / 2 )))
							{
								isLeftFingerDown = true;
							}
							
							if ((((touch.phase != TouchPhase.Ended) 
										&& touch.phase != TouchPhase.Canceled) 
										&& touch.position.x > ( Screen.width / 2 )))
							{
								isRightFingerDown = true;
							}
							
						}
						
					}
					
					if (isLeftFingerDown)
					{
						if ((isLeftFinger == false))
						{
							isLeftFinger = true;
							CarTarget.transform.position = CarTarget.transform.position with { x = CarTarget.transform.position.x - 1 };
							LayiLastDir = "Left";
						}
					}
					else
					{
						isLeftFinger = false;
					}
					
					if (isRightFingerDown)
					{
						if ((isRightFinger == false))
						{
							isRightFinger = true;
							CarTarget.transform.position = CarTarget.transform.position with { x = CarTarget.transform.position.x + 1 };
							LayiLastDir = "Right";
						}
					}
					else
					{
						isRightFinger = false;
					}
					
					if (Input.GetKeyDown("left"))
					{
						CarTarget.transform.position = CarTarget.transform.position with { x = CarTarget.transform.position.x - 1 };
						LayiLastDir = "Left";
					}
					
					if (Input.GetKeyDown("right"))
					{
						CarTarget.transform.position = CarTarget.transform.position with { x = CarTarget.transform.position.x + 1 };
						LayiLastDir = "Right";
					}
					
				}
				
				// Keeps the target on the street. For example, from x = 0, three presses left give
				// -1, -2, then -3, which is clamped to -2.5.
				if ((CarTarget.transform.position.x < ( 0 - ThisStreetEntireW )))
				{
					CarTarget.transform.position = CarTarget.transform.position with { x = 0 - ThisStreetEntireW };
				}
				
				if ((CarTarget.transform.position.x > ThisStreetEntireW))
				{
					CarTarget.transform.position = CarTarget.transform.position with { x = ThisStreetEntireW };
				}
				
				TopraxL.enableEmission = false;
				TopraxR.enableEmission = false;
				// When the target is more than 2 from the centre, the car is off-road. This can
				// only happen on streets 2.5 wide.
				if (((CarTarget.transform.position.x > 2) 
							|| CarTarget.transform.position.x < -2))
				{
					if ((LastTopraxTime + 1 < Time.time))
					{
						NewScore(-50);
						LastTopraxTime = Time.time;
					}
					
					// On StreetE the car loses a quarter of its speed per second and shows no
					// particles. On other streets the particles show and the car loses half its
					// speed per second above 20, or a third below that.
					if ((ThisStreetType == "StreetE"))
					{
						CarSpeed -= ( ( CarSpeed * Time.deltaTime ) / 4 );
					}
					else
					{
						TopraxL.enableEmission = true;
						TopraxR.enableEmission = true;
						if ((CarSpeed > 20))
						{
							CarSpeed -= ( ( CarSpeed * Time.deltaTime ) / 2 );
						}
						else
						{
							CarSpeed -= ( ( CarSpeed * Time.deltaTime ) / 3 );
						}
						
					}
					
				}
				
				// The body slides toward the target at 6 units per second. It snaps to the target
				// if it would pass it, and rolls about z at 380 degrees per second in the slide
				// direction.
				if ((CarBody.transform.position.x > CarTarget.transform.position.x))
				{
					CarBody.transform.position = CarBody.transform.position with { x = CarBody.transform.position.x - ( 6 * Time.deltaTime ) };
					if ((CarBody.transform.position.x <= CarTarget.transform.position.x))
					{
						CarBody.transform.position = CarBody.transform.position with { x = CarTarget.transform.position.x };
					}
					
					CarBody.transform.Rotate(0, 0, ( -380 * MyDeltaTime ));
				}
				else
				{
					if ((CarBody.transform.position.x < CarTarget.transform.position.x))
					{
						CarBody.transform.position = CarBody.transform.position with { x = CarBody.transform.position.x + ( 6 * Time.deltaTime ) };
						if ((CarBody.transform.position.x >= CarTarget.transform.position.x))
						{
							CarBody.transform.position = CarBody.transform.position with { x = CarTarget.transform.position.x };
						}
						
						CarBody.transform.Rotate(0, 0, ( 380 * MyDeltaTime ));
					}
				}
				
				// The y Euler angle is mapped from the range above 150 into negative values. Its
				// negative is then applied as a z rotation of 20 times that angle per second.
				RotateTmp = CarBody.transform.eulerAngles.y;
				if ((RotateTmp > 150))
				{
					RotateTmp -= 360;
				}
				
				CarBody.transform.Rotate(0, 0, ( ( 0 - ( RotateTmp * MyDeltaTime ) ) * 20 ));
				// The ray starts 1.8 behind the body and reaches 2.4 forward, so it covers from
				// 1.8 behind to 0.6 ahead. The collider's tag decides the outcome.
				RayPos = CarBody.transform.position;
				RayPos.z -= 1.8f;
				if (Physics.Raycast(RayPos, new Vector3(0, 0, 1), out hit, 2.4f, Mask_AllCars))
				{
					if ((hit.collider.tag == "Car"))
					{
						// A crash costs 60 points and one life, notifies the other car, plays the
						// crash sound unless it is already playing, and bursts the particles.
						NewScore(-60);
						GUI_Life.Life --;
						((CarTasadof) hit.collider.gameObject.GetComponent(typeof(CarTasadof))).hit();
						if (((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.isPlaying==false)  {
							((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.Play();
						}
						
						StartCoroutine(Tasadof());
					}
					else
					{
						if ((hit.collider.tag == "PoliceFixed"))
						{
							NewScore(-60);
							GUI_Life.Life --;
							((CarPoliseFixed) hit.collider.gameObject.GetComponent(typeof(CarPoliseFixed))).hit();
							if (((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.isPlaying==false)  {
								((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.Play();
							}
							
							StartCoroutine(Tasadof());
						}
						else
						{
							// Pickups play a sound, add points and call Pick on the pickup. The
							// turbo pickup's Pick runs as a coroutine.
							if ((hit.collider.tag == "PU_Turbo"))
							{
								((AudioSource) FrontWhell.GetComponent(typeof(AudioSource))).audio.Play();
								NewScore(200);
								StartCoroutine(((PickUp_Speed) hit.collider.gameObject.GetComponent(typeof(PickUp_Speed))).Pick());
							}
							else
							{
								if ((hit.collider.tag == "PU_Repair"))
								{
									((AudioSource) FrontWhell.GetComponent(typeof(AudioSource))).audio.Play();
									NewScore(50);
									((PickUp_Repair) hit.collider.gameObject.GetComponent(typeof(PickUp_Repair))).Pick();
								}
								else
								{
									if ((hit.collider.tag == "PU_Shield"))
									{
										((AudioSource) FrontWhell.GetComponent(typeof(AudioSource))).audio.Play();
										NewScore(50);
										((PickUp_Shield) hit.collider.gameObject.GetComponent(typeof(PickUp_Shield))).Pick();
									}
									else
									{
										if ((hit.collider.tag == "Tank"))
										{
											// A tank costs 120 points. It receives the body's x
											// through hit.
											NewScore(-120);
											GUI_Life.Life --;
											((TankFixed) hit.collider.gameObject.GetComponent(typeof(TankFixed))).hit(CarBody.transform.position.x);
											if (((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.isPlaying==false)  {
												((AudioSource) ParticleTasadof.GetComponent(typeof(AudioSource))).audio.Play();
											}
											
											StartCoroutine(Tasadof());
										}
										else
										{
											if ((hit.collider.tag == "Sikka"))
											{
												NewScore(150);
												((AudioSource) CarTarget.GetComponent(typeof(AudioSource))).audio.Play();
												((Sikka) hit.collider.gameObject.GetComponent(typeof(Sikka))).hit(CarBody.transform.position.x);
											}
											else
											{
												if ((hit.collider.tag == "PU_Fire"))
												{
													((AudioSource) FrontWhell.GetComponent(typeof(AudioSource))).audio.Play();
													NewScore(50);
													((PickUp_Fire) hit.collider.gameObject.GetComponent(typeof(PickUp_Fire))).Pick();
												}
												
											}
											
										}
										
									}
									
								}
								
							}
							
						}
						
					}
					
				}
				
				// The gun fires only on cycle frame 5, while ammo is above zero, and when GunRate
				// seconds have passed since the last shot. Its ray starts 1.0 ahead of the body
				// (-1.8 + 2.8) and reaches 60 units.
				if ((((FrameDrop == 5 
							&& GunAmmo > 0) 
							&& !(LastGun >= Time.time - GunRate))))
				{
					GunRay = RayPos;
					GunRay.z += 2.8f;
					if (Physics.Raycast(GunRay, new Vector3(0, 0, 1), out hit, 60, Mask_Tanks))
					{
						if ((hit.collider.tag == "Tank"))
						{
							// LastGun changes only when a tank or police car is hit, so a shot
							// that hits nothing does not start the cooldown.
							LastGun = Time.time;
							((TankFixed) hit.collider.gameObject.GetComponent(typeof(TankFixed))).Explode(CarBody.transform.position.x);
						}
						else
						{
							if ((hit.collider.tag == "PoliceFixed"))
							{
								LastGun = Time.time;
								((CarPoliseFixed) hit.collider.gameObject.GetComponent(typeof(CarPoliseFixed))).Explode(CarBody.transform.position.x);
							}
							
						}
						
					}
					
				}
				
				// Looks down 2 units for ground every seventh frame. A tag not listed here keeps
				// the previous street type and width.
				if (FrameDrop == 0 && Physics.Raycast(CarBody.transform.position, Vector3.down, out hit, 2, Mask_Grounds))
				{
					if ((hit.collider.gameObject.tag == "StreetA"))
					{
						ThisStreetType = "StreetA";
						ThisStreetEntireW = 2.5f;
					}
					else
					{
						if ((hit.collider.gameObject.tag == "StreetD"))
						{
							ThisStreetType = "StreetD";
							ThisStreetEntireW = 2.5f;
						}
						else
						{
							if ((hit.collider.gameObject.tag == "StreetE"))
							{
								ThisStreetType = "StreetE";
								ThisStreetEntireW = 2.5f;
							}
							else
							{
								if ((hit.collider.gameObject.tag == "StreetG"))
								{
									ThisStreetType = "StreetG";
									ThisStreetEntireW = 1.5f;
								}
								
							}
							
						}
						
					}
					
				}
				
				// Below speed 59, side rays reach 5 units left and right from 1.8 behind the body.
				// LCar and RCar record the distance to a car, police car or tank, or 0 if none is
				// found.
				if ((CarSpeed < 59))
				{
					LCar = 0;
					if (Physics.Raycast(RayPos, new Vector3(-1, 0, 0), out hitL, 5, Mask_AllCars))
					{
						if ((hitL.collider.tag == "Car" 
									|| hitL.collider.tag == "PoliceFixed" 
									|| hitL.collider.tag == "Tank"))
						{
							LCar = hitL.distance;
						}
						
					}
					
					RCar = 0;
					if (Physics.Raycast(RayPos, new Vector3(1, 0, 0), out hitR, 5, Mask_AllCars))
					{
						if ((hitR.collider.tag == "Car" 
									|| hitR.collider.tag == "PoliceFixed" 
									|| hitR.collider.tag == "Tank"))
						{
							RCar = hitR.distance;
						}
						
					}
					
					// A pass counts when the car last moved left and something is within 1.2 on
					// its right, or the mirror case. The same direction cannot count twice in a
					// row. The bonus is 30·n − 10, so the first three passes give 20, 50 and 80.
					if (IsNewCar 
								&& (((LayiLastDir == "Left" 
								&& LayiOldDir != "Left" 
								&& RCar > 0 
								&& RCar < 1.2f) 
								|| (LayiLastDir == "Right" 
								&& LayiOldDir != "Right" 
								&& LCar > 0 
								&& LCar < 1.2f))))
					{
						LayiNum ++;
						IsNewCar = false;
						LayiOldDir = LayiLastDir;
						LayiLastDir = "None";
						LayiScore = ( ( LayiNum * 30 ) - 10 );
						Score.Set(Score.Get() + LayiScore);
						GUI_LayiScore.text = RuntimeServices.op_Addition(" ", LayiScore);
						GUI_LayiScore.transform.position = GUI_LayiScore.transform.position with { y = 0.3f, x = CarBody.transform.position.x + 0.1f };
						GUI_LayiScore.renderer.enabled = true;
						((AudioSource) BackWhell.GetComponent(typeof(AudioSource))).audio.volume = ( 0.2f + ( LayiNum * 0.1f ) );
						((AudioSource) BackWhell.GetComponent(typeof(AudioSource))).audio.pitch = ( 0.4f + ( LayiNum * 0.3f ) );
						((AudioSource) BackWhell.GetComponent(typeof(AudioSource))).audio.Play();
					}
					else
					{
						// With both sides clear the check is armed again. A vehicle beside the car
						// that does not qualify breaks the chain and sets the count back to zero.
						if ((LCar == 0 && RCar == 0))
						{
							IsNewCar = true;
						}
						else
						{
							if (IsNewCar)
							{
								IsNewCar = false;
								LayiNum = 0;
								LayiLastDir = "None";
								LayiOldDir = "None";
							}
							
						}
						
					}
					
				}
				
				// The floating labels rise and follow the body's z. Each is hidden once it climbs
				// above its height limit.
				GUI_LayiScore.transform.position = GUI_LayiScore.transform.position with { y = GUI_LayiScore.transform.position.y + ( Time.deltaTime * 1.5f ), z = CarBody.transform.position.z - 0.5f };
				if ((GUI_LayiScore.transform.position.y > 1))
				{
					GUI_LayiScore.renderer.enabled = false;
				}
				
				GUI_ZScore.transform.position = GUI_ZScore.transform.position with { y = GUI_ZScore.transform.position.y + ( Time.deltaTime * 1.2f ), z = CarBody.transform.position.z - 0.5f };
				if ((GUI_ZScore.transform.position.y > 0.8f))
				{
					GUI_ZScore.renderer.enabled = false;
				}
				
				GUI_ZScore2.transform.position = GUI_ZScore2.transform.position with { y = GUI_ZScore2.transform.position.y + ( Time.deltaTime * 1.2f ), z = CarBody.transform.position.z - 0.5f };
				if ((GUI_ZScore2.transform.position.y > 0.8f))
				{
					GUI_ZScore2.renderer.enabled = false;
				}
				
				// Adds one point for each unit travelled along z since the last frame, then
				// displays the rounded total.
				Score.Set(Score.Get() + ( transform.position.z - ZScorePos ));
				ZScorePos = transform.position.z;
				GUI_Score.text = RuntimeServices.op_Addition(" ", Mathf.Round(Score.LightGet()));
				PU_ShieldTime -= Time.deltaTime;
				if ((PU_ShieldTime > 0))
				{
					if ((PU_ShieldScale < 1))
					{
						PU_ShieldScale += 0.1f;
					}
					
					PU_Shield.transform.localScale = new Vector3(PU_ShieldScale, PU_ShieldScale, PU_ShieldScale);
					PU_Shield.renderer.enabled = true;
				}
				else
				{
					if ((PU_ShieldScale > 0.2f))
					{
						PU_ShieldScale -= 0.1f;
					}
					
					PU_Shield.transform.localScale = new Vector3(PU_ShieldScale, PU_ShieldScale, PU_ShieldScale);
					if ((PU_ShieldScale < 0.3f))
					{
						PU_Shield.renderer.enabled = false;
					}
					
				}
				
			}
			
			/// <summary>
			/// Turns both crash particle systems on for 0.05 s, then off again.
			/// </summary>
			public virtual System.Collections.IEnumerator Tasadof()
			{
				ParticleTasadof.enableEmission = true;
				ParticleTasadof2.enableEmission = true;
				yield return new WaitForSeconds(0.05f);
				ParticleTasadof.enableEmission = false;
				ParticleTasadof2.enableEmission = false;
			}
			
			/// <summary>
			/// Adds Amount to Score and shows it on whichever label is next in turn. A positive
			/// amount also sets the label size: for 200, the first label gets (200 + 150)·0.0004 =
			/// 0.14 and the second gets (200 + 10)·0.001 = 0.21. A negative amount keeps the
			/// previous size.
			/// </summary>
			public virtual void NewScore(Int32 Amount)
			{
				Score.Set(Score.Get() + Amount);
				if (GUI_ZScoreIndex)
				{
					GUI_ZScoreIndex = false;
					GUI_ZScore.text = RuntimeServices.op_Addition(" ", Amount);
					GUI_ZScore.transform.position = GUI_ZScore.transform.position with { y = 0.3f, x = CarBody.transform.position.x - 0.1f };
					if ((Amount > 0))
					{
						GUI_ZScore.characterSize = ( ( Amount + 150 ) * 0.0004f );
					}
					
					GUI_ZScore.renderer.enabled = true;
				}
				else
				{
					GUI_ZScoreIndex = true;
					GUI_ZScore2.text = RuntimeServices.op_Addition(" ", Amount);
					GUI_ZScore2.transform.position = GUI_ZScore2.transform.position with { y = 0.3f, x = CarBody.transform.position.x - 0.1f };
					if ((Amount > 0))
					{
						GUI_ZScore2.characterSize = ( ( Amount + 10 ) * 0.001f );
					}
					
					GUI_ZScore2.renderer.enabled = true;
				}
				
			}

}
