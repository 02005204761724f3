/*
 * Drives one arrow: while parented it waits with its camera off, and after Shoot it detaches,
 * flies under a small constant downward pull, and turns its up axis along its velocity. The launch
 * direction is bent by an offset looked up each frame from the pitch of the "CameraOffset"
 * transform. Trigger hits on enemy archers or terrain hide the arrow, and arrowInsTrue, run later
 * through Invoke, parks it under "UsedArrows" and mounts myCamera on it. After life seconds the
 * arrow stops, and if GoBackToQuiver ran at least two seconds earlier it snaps back to its saved
 * quiver pose.
 */
using UnityEngine;

[System.Serializable]
public class projectile_L2 : MonoBehaviour {
	 /// <summary>
	 /// World-space velocity in units per second, set once at launch and then pulled down every
	 /// frame.
	 /// </summary>
	 Vector3 velocity;
	 /// <summary>
	 /// True until Shoot clears it; the flight code in Update runs only while this is false.
	 /// </summary>
	 bool disabled= true;
	 /// <summary>
	 /// Marks that the launch velocity was computed and the arrow detached, so that happens on the
	 /// first flying frame only.
	 /// </summary>
	 bool setSpeed = false;
	 /// <summary>
	 /// Flight time in seconds, counted from shootTime, before the arrow stops.
	 /// </summary>
	 float life = 5;
	 float shootTime;
	 bool goBackToQuiver = false;

	 /// <summary>
	 /// Pose and parent saved in Start so an expired arrow can be put back when goBackToQuiver is
	 /// set.
	 /// </summary>
	 Vector3 quiverLocalPosition;
	 Vector3 quiverLocalRotation;
	 Transform quiver;

	 bool forOnce1 = false;
	 bool forOnce2 = false;

	 /// <summary>
	 /// Vertical term added at launch; because the sum is negated and scaled, a larger value gives
	 /// more upward velocity.
	 /// </summary>
	 float directionSetting = 0;

	public Transform forRotAngle;

	public GameObject arrowPrefab;
	/// <summary>
	/// Gate so a hit spawns at most one arrowPrefab copy until arrowInsTrue reopens it.
	/// </summary>
	public bool arrowIns = true;

			public GameObject myCamera;
	/// <summary>
	/// Camera pose recorded once in Start.
	/// </summary>
	public Vector3 myCameraPos;
	public Quaternion myCameraRot;
	public void Start(){

		//quiver에 다시 돌아갈 위치와 세팅
		 quiverLocalPosition = this.transform.localPosition;
		quiverLocalRotation = this.transform.localRotation.eulerAngles;
		quiver = this.transform.parent;

		forOnce1 = true;
		forOnce2 = true;

		// Found by name once; Update reads its local pitch every frame, so the scene needs an
		// object with this name.
		forRotAngle = GameObject.Find("CameraOffset").transform;

		myCameraPos = myCamera.transform.position;
		myCameraRot = myCamera.transform.rotation;


	}

	public void Update () {

		// Maps the pitch (local euler x, 0 to 360) to directionSetting in bands of one or two
		// degrees. Branches are tested in order and the first match wins: 345.5 gives 0.14, and
		// 5.5 lies in both 4..6 and 5..7 but takes -0.2 from the earlier band. A pitch matching no
		// band, such as exactly 341, keeps the previous frame's value.
		if(forRotAngle.localRotation.eulerAngles.x>339&&forRotAngle.localRotation.eulerAngles.x<341) directionSetting = 0.24f;
		else if(forRotAngle.localRotation.eulerAngles.x>341&&forRotAngle.localRotation.eulerAngles.x<342) directionSetting = 0.22f;
		else if(forRotAngle.localRotation.eulerAngles.x>342&&forRotAngle.localRotation.eulerAngles.x<343) directionSetting =0.2f;
		else if(forRotAngle.localRotation.eulerAngles.x>343&&forRotAngle.localRotation.eulerAngles.x<344) directionSetting = 0.18f;
		else if(forRotAngle.localRotation.eulerAngles.x>344&&forRotAngle.localRotation.eulerAngles.x<345) directionSetting = 0.16f;
		else if(forRotAngle.localRotation.eulerAngles.x>345&&forRotAngle.localRotation.eulerAngles.x<346) directionSetting = 0.14f;
		else if(forRotAngle.localRotation.eulerAngles.x>346&&forRotAngle.localRotation.eulerAngles.x<347) directionSetting =0.12f;
		else if(forRotAngle.localRotation.eulerAngles.x>347&&forRotAngle.localRotation.eulerAngles.x<348) directionSetting = 0.095f;
		else if(forRotAngle.localRotation.eulerAngles.x>348&&forRotAngle.localRotation.eulerAngles.x<349) directionSetting = 0.08f;
		else if(forRotAngle.localRotation.eulerAngles.x>349&&forRotAngle.localRotation.eulerAngles.x<350) directionSetting = 0.065f;
		else if(forRotAngle.localRotation.eulerAngles.x>350&&forRotAngle.localRotation.eulerAngles.x<351) directionSetting = 0.05f;
		else if(forRotAngle.localRotation.eulerAngles.x>351&&forRotAngle.localRotation.eulerAngles.x<352) directionSetting = 0.035f;
		else if(forRotAngle.localRotation.eulerAngles.x>352&&forRotAngle.localRotation.eulerAngles.x<353) directionSetting = 0.005f;
		else if(forRotAngle.localRotation.eulerAngles.x>353&&forRotAngle.localRotation.eulerAngles.x<354) directionSetting = -0.01f;
		else if(forRotAngle.localRotation.eulerAngles.x>354&&forRotAngle.localRotation.eulerAngles.x<355) directionSetting = -0.03f;
		else if(forRotAngle.localRotation.eulerAngles.x>355&&forRotAngle.localRotation.eulerAngles.x<356) directionSetting = -0.055f;
		else if(forRotAngle.localRotation.eulerAngles.x>356&&forRotAngle.localRotation.eulerAngles.x<357) directionSetting = -0.065f;
		else if(forRotAngle.localRotation.eulerAngles.x>357&&forRotAngle.localRotation.eulerAngles.x<358) directionSetting = -0.087f;
		else if(forRotAngle.localRotation.eulerAngles.x>358&&forRotAngle.localRotation.eulerAngles.x<359) directionSetting = -0.1f;
		else if(forRotAngle.localRotation.eulerAngles.x>359&&forRotAngle.localRotation.eulerAngles.x<361) directionSetting = -0.125f;
		else if(forRotAngle.localRotation.eulerAngles.x== 0) directionSetting = -0.12f;
		else if(forRotAngle.localRotation.eulerAngles.x>0&&forRotAngle.localRotation.eulerAngles.x<1) directionSetting = -0.15f;
		else if(forRotAngle.localRotation.eulerAngles.x>1&&forRotAngle.localRotation.eulerAngles.x<3) directionSetting = -0.15f;
		else if(forRotAngle.localRotation.eulerAngles.x>2&&forRotAngle.localRotation.eulerAngles.x<4) directionSetting = -0.165f;
		else if(forRotAngle.localRotation.eulerAngles.x>3&&forRotAngle.localRotation.eulerAngles.x<5) directionSetting = -0.18f;
		else if(forRotAngle.localRotation.eulerAngles.x>4&&forRotAngle.localRotation.eulerAngles.x<6) directionSetting = -0.2f;
		else if(forRotAngle.localRotation.eulerAngles.x>5&&forRotAngle.localRotation.eulerAngles.x<7) directionSetting = -0.22f;
		else if(forRotAngle.localRotation.eulerAngles.x>6&&forRotAngle.localRotation.eulerAngles.x<8) directionSetting = -0.24f;
		else if(forRotAngle.localRotation.eulerAngles.x>7&&forRotAngle.localRotation.eulerAngles.x<9) directionSetting = -0.275f;
		else if(forRotAngle.localRotation.eulerAngles.x>8&&forRotAngle.localRotation.eulerAngles.x<10) directionSetting = -0.28f;
		else if(forRotAngle.localRotation.eulerAngles.x>9&&forRotAngle.localRotation.eulerAngles.x<11) directionSetting = -0.3f;
		else if(forRotAngle.localRotation.eulerAngles.x>10&&forRotAngle.localRotation.eulerAngles.x<12) directionSetting = -0.315f;
		else if(forRotAngle.localRotation.eulerAngles.x>11&&forRotAngle.localRotation.eulerAngles.x<13) directionSetting = -0.335f;
		else if(forRotAngle.localRotation.eulerAngles.x>12&&forRotAngle.localRotation.eulerAngles.x<14) directionSetting = -0.35f;
		else if(forRotAngle.localRotation.eulerAngles.x>13&&forRotAngle.localRotation.eulerAngles.x<15) directionSetting = -0.37f;
		else if(forRotAngle.localRotation.eulerAngles.x>14&&forRotAngle.localRotation.eulerAngles.x<16) directionSetting = -0.4f;
		else if(forRotAngle.localRotation.eulerAngles.x>15&&forRotAngle.localRotation.eulerAngles.x<17) directionSetting = -0.415f;
		else if(forRotAngle.localRotation.eulerAngles.x>16&&forRotAngle.localRotation.eulerAngles.x<18) directionSetting = -0.435f;
		else if(forRotAngle.localRotation.eulerAngles.x>17&&forRotAngle.localRotation.eulerAngles.x<19) directionSetting = -0.455f;
		else if(forRotAngle.localRotation.eulerAngles.x>18&&forRotAngle.localRotation.eulerAngles.x<20) directionSetting = -0.455f;
		else if(forRotAngle.localRotation.eulerAngles.x>19&&forRotAngle.localRotation.eulerAngles.x<21) directionSetting = -0.48f;




		//선두 화살일 때 발사체 작용 설정
		if(!disabled){
			if(!setSpeed){
				// The negated up axis plus (0, localPosition.y + directionSetting, 0), scaled by
				// 550; localPosition is read here, before the parent is cleared, so it is still
				// relative to the quiver.
				velocity = (transform.up-new Vector3(0,this.transform.localPosition.y+directionSetting,0))*(-550);
				setSpeed = true;
				this.transform.parent = null;
				shootTime = Time.time;
			}
			// Downward pull of 2 units per second squared.
			velocity.y -= 2 * Time.deltaTime;
			this.transform.position += velocity*Time.deltaTime;
			// LookAt points the forward axis along the velocity; the next steps take 90 degrees
			// off the pitch so the model's up axis follows the flight path instead.
			this.transform.LookAt(this.transform.position+velocity);
			float arrowRot = this.transform.localRotation.eulerAngles.x - 90;
			Quaternion rotation = this.transform.localRotation;
			Vector3 euler = rotation.eulerAngles;
			euler.x = arrowRot;
			rotation.eulerAngles = euler;
			this.transform.localRotation = rotation;


			// With life 5, an arrow shot at time 10 stops after time 15; clearing setSpeed lets a
			// later Shoot launch it afresh.
			if(Time.time>shootTime+life){
				disabled = true;
				setSpeed = false;
				// Set only by ToQuiverTrue; without it the expired arrow stays where it stopped.
				if(goBackToQuiver){
					this.transform.parent = quiver;
					this.transform.localPosition = quiverLocalPosition;
					Quaternion quiverRotation = this.transform.localRotation;
					quiverRotation.eulerAngles = quiverLocalRotation;
					this.transform.localRotation = quiverRotation;
				}
			}
		}

		//화살이 딱 들어있을 때
		if(this.gameObject.rigidbody){
			// Runs every frame, but when the arrow has no parent the branch below re-enables the
			// collider and freezes the body in the same frame.
			this.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			this.gameObject.collider.enabled = false;
		}

		//화살이 딱 땅에 떨어졌을 때
		if(this.gameObject.transform.parent == null){
			// Detached means flying or landed: the arrow camera is switched on and arrowInsTrue is
			// scheduled on every such frame until it parents the arrow under UsedArrows, which
			// moves control to the else branch.
			myCamera.camera.enabled = true;
			Invoke("arrowInsTrue",1);
			forOnce1 = false;
			this.gameObject.collider.enabled = true;
			
			// Freezing all axes keeps the physics engine from moving the body, so only the
			// position updates above move it.
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			rigidbody.isKinematic = false;
		}

		//화살이 다시 들어갔을 때
		else if(this.gameObject.transform.parent != null){
			// While parented the body is kinematic and follows its parent, the arrow is shown and
			// its camera is off.
			this.rigidbody.isKinematic = true;
			this.gameObject.renderer.enabled = true;
			myCamera.camera.enabled = false;
			//2번화살 offset
			if(this.gameObject.name == "arrow11"){
				// The arrow named arrow11 is forced to this fixed local pose on every parented
				// frame.
				this.transform.localPosition = new Vector3(0.01928064f,0.04536714f,0.5486503f);
				this.transform.localEulerAngles = new Vector3(90,0,0);
			}
		}
		else if(forOnce2){
			forOnce2 = false;
		}
	}


	//public function
	public void Shoot(){
		// Takes effect on the next Update, which computes the velocity and detaches the arrow.
		disabled = false;
	}
	public void GoBackToQuiver(){
		// Arms the return after two seconds; the arrow only moves back when its flight time next
		// runs out.
		Invoke("ToQuiverTrue",2);
	}

	public void OnTriggerEnter(Collider other) {
		
		// Logs the tag of every trigger contact.
		print(other.gameObject.tag);

		if(other.gameObject.tag == "EnemyArcher"){
			// Plays the dying clip on layer 104 at 0.75 speed, stopping every other clip; the
			// archer object is destroyed 20 seconds later.
			other.gameObject.animation["ARCH_Dying"].layer = 104;
				other.gameObject.animation["ARCH_Dying"].speed = 0.75f;
				other.gameObject.animation.Play("ARCH_Dying", PlayMode.StopAll);
				
				this.gameObject.renderer.enabled = false;
				// Detaching the camera leaves it in place instead of following the hidden arrow.
				myCamera.transform.parent = null;
				Destroy(other.gameObject, 20);

				if(arrowIns){
					// Leaves a prefab copy at the hit pose; arrowIns blocks further copies until
					// arrowInsTrue runs one second later.
					GameObject arrow = (GameObject)Instantiate(arrowPrefab, this.gameObject.transform.position, this.gameObject.transform.rotation);
					arrowIns = false;
					Invoke("arrowInsTrue",1);
				}
		}
		if(other.gameObject.tag == "Terrain"){

			// Terrain contact only hides the arrow; movement goes on until life runs out.
			this.gameObject.renderer.enabled = false;
			print("terrain");

		}


	}

	public void arrowInsTrue(){
		arrowIns = true;
		this.gameObject.renderer.enabled = false;
		// Reparenting ends the detached branch in Update; the scene needs an object named
		// UsedArrows.
		this.gameObject.transform.parent = GameObject.Find("UsedArrows").transform;
		// Mounts the camera on this arrow at a fixed local offset and angle.
		myCamera.transform.parent = this.gameObject.transform;
		myCamera.transform.localPosition = new Vector3(0.213557f,0.4146899f,0.03534951f);
		myCamera.transform.localEulerAngles = new Vector3(61.67837f,260.5672f,260.9655f);
			
	}

	public void ToQuiverTrue(){
		// Reached through Invoke from GoBackToQuiver; no code here sets it back to false.
		goBackToQuiver = true;
	}




}
