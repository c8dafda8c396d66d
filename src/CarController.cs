/*
 * Drives a car on four WheelColliders from on-screen pedals, a gear lever, lift buttons and a
 * camera button, each picked by a raycast from hcamera. The OSX and Windows editors use the mouse
 * and every other platform uses touches. Update runs only after isGameStarted(true), and only
 * while the game is not paused or over. Each such frame it zeroes power and brake, reads input
 * into apply_gas and apply_brakes, turns those into motor or brake torque, and spins the tyre
 * meshes from wheel rpm. Start places the controls near the right screen edge and starts a looping
 * idle sound whose pitch climbs while gas is held.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public bool IsTrailerActive = false;
	/// <summary>
	/// Indices 0 and 1 are the steered front wheels and 2 and 3 are the rear wheels, which are
	/// always driven; each entry needs a WheelCollider for GetCollider.
	/// </summary>
	public Transform[] wheels;
	public Transform[] frdisks;
	/// <summary>
	/// Needs at least four entries, and twelve when IsTrailerActive is set.
	/// </summary>
	public Transform[] tyre;
	GameObject car;
	public bool checkvehical;
	/// <summary>
	/// Update reapplies this each active frame, so Center_of_Mass_Break only lasts while the brake
	/// pedal is held.
	/// </summary>
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	float power;
	public float enginePower;
	/// <summary>
	/// steer goes to both front colliders' steerAngle each active frame; this class never assigns
	/// it.
	/// </summary>
	public float brake, maxSteer = 30f, steer;
	public float divider = 30;
	public bool isForwardGear;
	string gearstring = "Forward";
	int keypressed;
	public GameObject gas, breakpad, gear, gear_base;
	public Camera hcamera;
	bool front, back;
	public GameObject[] Carz;
	bool apply_gas, apply_brakes, isPaused,isCollisionEnable = true,EngineStart = true,animat;
	CarController carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag = false;	
	Vector2 lastMousePosition;
	public float totalRotation = 0f;
	bool reachedMaxRotation = false;
	bool isMouseUp = false;
	/// <summary>
	/// Cached in Start as the int value of Application.platform and compared against
	/// RuntimePlatform values.
	/// </summary>
	int platform;
	RaycastHit hitt;
	public GameObject Backlook;
	public int i;	
	RaycastHit hit, hit2;
	Ray ray;
	bool isGameOver;
	WheelHit whit;
	public bool isFourWheelDrive;
	
	
	public bool isGameStart = false;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	public bool soundPlay = true;
	public bool soundStopFlag=true;
	public AudioClip crashsound;
	/// <summary>
	/// Time since level load at the last collision that did not end the game; Update re-enables
	/// collisions 0.5 s after it.
	/// </summary>
	float timeToCollide;
	Texture2D handleTexture;
	RaycastHit hitinside;
	bool StartTheCar = false;
	public AudioClip Carignition;
	public GameObject StartTheCarText,hornButton;
	public AudioClip hornSound;
	public float Brake=0;
	string previousCollider = string.Empty;
	/// <summary>
	/// iscollided makes the crash report fire once. liftUp and liftDown, together with
	/// defaultanimation, track which lift animation may play next.
	/// </summary>
	bool iscollided =false,fallenDown=false,liftUp = false,liftDown  = false;
	
	
	public GameObject look;
	
	public GameObject[] Tragets;
	
	bool rotatecam = false;
	public Camera internalcamera;
	
	bool defaultanimation=false;
	
	public GameObject Arrow;
	private bool touchDown;

	
	void Awake()
	{	
	}

	void Start () {
		
		defaultanimation = false;
		rotatecam = false;
		liftUp = true;
		
		// Seeds the collision timer so the 0.5 s check in Update has a starting point.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;

		iscollided = false;

		
		GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		
		platform = (int) (Application.platform);
		
		carscript = (CarController) transform.GetComponent("CarController");
		
		flag = false;
		
		// These objects are found by name and must exist in the scene, because the next lines
		// dereference gas and breakpad straight away.
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		
		gear = GameObject.Find("Gearlevel");
		gear_base = GameObject.Find("Gear_Base");
		
		breakpad.transform.localScale =new Vector3(7.5f, 7.5f, 7);
		gas.transform.localScale = new Vector3(4,4,4);
		
		// Each control is moved to screen space, given an x a fixed distance from the right edge,
		// and moved back; keeping the screen depth keeps it at the same distance from hcamera.
		Vector3 tempPos = hcamera.WorldToScreenPoint (gas.transform.position);
		tempPos.x = Screen.width-Utils.getX (70);
		Vector3 updatedPos = hcamera.ScreenToWorldPoint (tempPos);
		gas.transform.position = updatedPos;
		
		tempPos = hcamera.WorldToScreenPoint (breakpad.transform.position);
		tempPos.x = Screen.width-Utils.getX (180);
		updatedPos = hcamera.ScreenToWorldPoint (tempPos);
		breakpad.transform.position = updatedPos;
		
		// "gear" is looked up separately from "Gearlevel" and is only repositioned here.
		tempPos = hcamera.WorldToScreenPoint (GameObject.Find ("gear").transform.position);
		tempPos.x = Screen.width - Utils.getX (80);
		updatedPos = hcamera.ScreenToWorldPoint (tempPos);
		GameObject.Find ("gear").transform.position = updatedPos;
		
		// With the default of 15 this gives 270 / 15 = 18. Because 270.0f is a float, a stored 0
		// gives infinity instead of throwing.
		divider = 270.0f / PlayerPrefs.GetInt("steer",15);
		
		// A missing key reads as 0, which leaves only the rear wheels driven.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive")==1?true:false;	
		

		sound_carIdle =(AudioClip)Resources.Load("Sounds/Car Idle",typeof(AudioClip));
		
		handleTexture = (Texture2D)Resources.Load ("handle",typeof(Texture2D));
		
		
		// Start adds a new AudioSource; the horn and crash sounds go through
		// GetComponent<AudioSource>(), which returns the first source on the object.
		carIdle_audio = gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake =false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop = true;
		// The idle loop starts two seconds after Start; on devices the gas pitch logic below runs
		// only while it is playing.
		carIdle_audio.PlayDelayed(2f);

	}
	
	public void SoundPlayOneTime(){
		soundPlay = false;
		soundStopFlag=true;
	}
	
	/// <summary>
	/// Stops the idle loop and flips both flags back to their starting values.
	/// </summary>
	public void SoundStop(){
		carIdle_audio.Stop ();
		soundStopFlag = false;
		soundPlay = true;
	}
	
	/// <summary>
	/// Gates all input handling in Update; on devices it also gates the horn.
	/// </summary>
	public void isGameStarted(bool temp){
		isGameStart = temp;
		StartTheCar = temp;
	}
	
	
	/// <summary>
	/// Only plays the lever animation; isForwardGear is not changed.
	/// </summary>
	public void Default(){
		
		gear.GetComponent<Animation>().Play("GearUpAnimation");		
	}
	
	void Update () {
		
		if(Arrow != null)
		{
			print("Arrow q ni chl rha");
		}
		
		Debug.Log("Object name" + transform.name);
		
		
		
		Debug.Log("in outer cond");
		if (isPaused == false && isGameOver == false && isGameStart == true) {
			Debug.Log("in if cond");
			// Aims at the mouse by default, or at the first touch when there is one.
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Input.touchCount > 0)
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			
			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
			
			// Both pedals go back to their resting angle each frame and are pressed to 65 degrees
			// below when in use.
			gas.transform.localRotation = Quaternion.Euler(90,180,0);
			breakpad.transform.localRotation = Quaternion.Euler(90,180,0);
			
			power = 0 ;
			brake = 0;
			int i = 0;
			Touch Touch;

			int TouchCount = Input.touchCount;
				

			// On a phone with no touches, both pedals are released so the car coasts.
			if(TouchCount==0){
				if(platform == (int)RuntimePlatform.Android || platform == (int) RuntimePlatform.IPhonePlayer){
					
					
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			}
			
			touchDown  = false;
			
			
			if(platform == (int) RuntimePlatform.OSXEditor || platform == (int) RuntimePlatform.WindowsEditor){

				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				
				if(Physics.Raycast(ray, out hit)){					

					// Gas needs the button held over it, while Break below latches on a press.
					// Either flag stays set until a release lands on Gas or Break.
					if(Input.GetMouseButton(0)){
												
						if(hit.collider.gameObject == hornButton && EngineStart == false){
							
							GetComponent<AudioSource>().PlayOneShot(hornSound);
							
						}
						if (hit.collider.gameObject.name == "Gas"){
							apply_gas = true;
							apply_brakes = false;
							touchDown = true ;
						}

						
					}
					if(Input.GetMouseButtonDown(0)){
						if(hit.collider.gameObject.name == "Break"){
							apply_brakes = true;
							apply_gas = false;
						}
						// The animation is picked from the current gear before the flag flips, so
						// forward plays GearDownAnimation and switches to reverse.
						if(hit.collider.gameObject.name == "Gearlevel"){
							if(isForwardGear){
								hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
							}else{
								hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
							}

							isForwardGear = !isForwardGear;
						}
					}

					
					if( Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit)){
						if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break"){
							power = 0;
							brake = 0;
							apply_brakes = false;
							apply_gas = false;
						}
					}
					if(Input.GetMouseButtonDown(0)){
						// From the start state (liftUp true, liftDown false, defaultanimation
						// false), "up" plays and enables down. The first "down" plays "Down" and
						// sets defaultanimation. The next "down" plays "normal" and restores the
						// start state.
						if(hit.collider.gameObject.name == "up" && liftUp == true && defaultanimation == false){
							if(!GetComponent<Animation>().isPlaying ){
								transform.GetComponent<Animation>().Play("up");
								liftUp = false;
								liftDown = true;
							}
						}
						if(hit.collider.gameObject.name == "down" && liftDown == true){
							if(defaultanimation == true){
								
								transform.GetComponent<Animation>().Play("normal");
								liftDown = false;
								liftUp = true;
								defaultanimation = false;
								
							}
							if(!GetComponent<Animation>().isPlaying && defaultanimation == false ){
								transform.GetComponent<Animation>().Play("Down");
								liftUp = true;
								defaultanimation = true;
							}
						}
						
						// Each press toggles internalcamera, and rotatecam records which state it
						// is in.
						if(hit.collider.gameObject.name == "cambutton"){
							if(rotatecam==false){
								internalcamera.enabled = false;
								rotatecam = true;
							}
							else{
								internalcamera.enabled = true;
								rotatecam = false; 								
							}
						}
					}
					
				}
			
				
				// From pitch 1.0, each held frame adds 0.01 until the value passes 1.4, which
				// takes about 41 frames. Releasing lowers it 0.02 per frame until it is back near
				// 1.0.
				if(touchDown){									
					if(carIdle_audio.pitch <= 1.4f)	carIdle_audio.pitch+=0.01f;
				}else if(!touchDown){										
					if(carIdle_audio.pitch > 1.0f) carIdle_audio.pitch-=0.02f;
					else if(carIdle_audio.pitch < 0.0f) carIdle_audio.pitch =0.0f;			
				}
				
				
			}else{
				
				// First pass handles only taps that begin or end this frame. In one touch, Gas
				// takes priority over Break.
				for (; i < TouchCount && isGameOver == false; i++) {
					Touch=Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay(Touch.position);
					
						
					if(Physics.Raycast(ray, out hit)){
						
						
						if(Touch.phase == TouchPhase.Began){
							if(hit.collider.gameObject == hornButton && StartTheCar == true){
								
								GetComponent<AudioSource>().PlayOneShot(hornSound);
								
							}
							if (hit.collider.gameObject.name == "Gas"){
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							}
							else 
							if(hit.collider.gameObject.name == "Break"){
								apply_brakes = true;
								apply_gas = false;
							}
							if(hit.collider.gameObject.name == "Gearlevel"){
								if(isForwardGear){
									hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
								}else{
									hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
								}
								
								isForwardGear = !isForwardGear;
							}
							
							// Same lift sequence as the mouse path, except "up" here does not wait
							// for a playing animation to finish.
							if(hit.collider.gameObject.name == "up" && liftUp == true && defaultanimation == false){
								
								transform.GetComponent<Animation>().Play("up");
								liftUp = false;
								liftDown = true;
							}
							if(hit.collider.gameObject.name == "down" && liftDown == true){
								if(defaultanimation == true){
									
									transform.GetComponent<Animation>().Play("normal");
									liftDown = false;
									liftUp = true;
									defaultanimation = false;
									
								}
								if(!GetComponent<Animation>().isPlaying && defaultanimation == false ){
									transform.GetComponent<Animation>().Play("Down");
									liftUp = true;
									defaultanimation = true;
								}
							}
							
							if(hit.collider.gameObject.name == "cambutton"){
								if(rotatecam==false){
									internalcamera.enabled = false;
									rotatecam = true;
								}
								else{
									internalcamera.enabled = true;
									rotatecam = false; 								
								}
							}
						}	
						// Lifting a finger over either pedal releases both.
						if(Touch.phase == TouchPhase.Ended){
							
							if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break"){
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
							
						}						
						
					}

				}
				// Second pass: touchDown becomes true if any touch, in any phase, is over Gas, so
				// a held finger keeps throttling.
				touchDown = false;
				

				i = 0;
				for(;  i < TouchCount && isGameOver == false; i++) {
					Touch=Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay(Touch.position);	
					if(Physics.Raycast(ray, out hit)){
						if (hit.collider.gameObject.name == "Gas"){
							touchDown = true;
							break;
						}
					}
				}
				
				
				
				// While the idle loop plays and gas is held, the pitch rises and gas is forced on.
				// On release, while the pitch is at least 1.0, the pitch falls and gas is cleared.
				if(carIdle_audio.isPlaying && touchDown){									
					if(carIdle_audio.pitch <= 1.4f)	{carIdle_audio.pitch+=0.01f; apply_gas = true; apply_brakes = false;}
				}else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1.0f){										
					
					carIdle_audio.pitch-=0.02f;
					power = 0;
					brake = 0;
					apply_gas = false;
				}
				
			}
			
			// Gas wins over brake. For example, with enginePower 1000, power becomes 600 in
			// forward gear and -600 in reverse after the multiply below.
			if(apply_gas){
				gas.transform.localRotation = Quaternion.Euler(65,180,0);
				
				if (isForwardGear){
					power = 0.6f;
				} 
				else{
					power = -0.6f;
				}
			}
			else if(apply_brakes){
				breakpad.transform.localRotation = Quaternion.Euler(65,180,0);
				GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
				// Brake torque scales with mass; for example, mass 1500 gives 105.
				brake = GetComponent<Rigidbody>().mass*0.07f ;
			}
			
			power = power*enginePower*1f;
			GetCollider(0).steerAngle = steer;
			GetCollider(1).steerAngle = steer;
			// While braking, all four wheels get brake torque and the rear motors are cut.
			// Otherwise brakes are released and the rear wheels, plus the front ones in four-wheel
			// drive, get power.
			if(brake > 0){
				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider(2).brakeTorque = brake;
				GetCollider(3).brakeTorque = brake;
				GetCollider(2).motorTorque = 0;
				GetCollider(3).motorTorque = 0;
			}else{				
				GetCollider(0).brakeTorque = 0f;
				GetCollider(1).brakeTorque = 0f;
				GetCollider(2).brakeTorque = 0f;
				GetCollider(3).brakeTorque = 0f;
				
				GetCollider(2).motorTorque = power;
				GetCollider(3).motorTorque = power;
				
				if(isFourWheelDrive){
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
			}
			
			// Steering pref 0 makes the disks follow the collider steer angle. Otherwise they
			// follow device tilt, for example acceleration.x 0.5 gives 10 degrees.
			if(PlayerPrefs.GetInt("steering") == 0)
			{
				frdisks[0].localRotation = Quaternion.Euler (0, GetCollider(0).steerAngle, 0);
				frdisks[1].localRotation = Quaternion.Euler (0,GetCollider(1).steerAngle , 0 );
			}
			else
			{
				frdisks[0].localRotation = Quaternion.Euler (0,(Input.acceleration.x) * 20, 0);
				frdisks[1].localRotation = Quaternion.Euler (0,(Input.acceleration.x) * 20 , 0 );
				
			}
			// rpm times 6 converts revolutions per minute into degrees per second. For example,
			// 100 rpm is 600 degrees/s, which is 10 degrees per frame at 60 fps.
			tyre[0].Rotate (GetCollider(0).rpm * 6* Time.deltaTime , 0 , 0);
			tyre[1].Rotate (GetCollider(1).rpm * 6* Time.deltaTime , 0 , 0);
			tyre[2].Rotate (GetCollider(2).rpm * 6* Time.deltaTime , 0 , 0);
			tyre[3].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
			
				// The eight trailer tyres all copy wheel 3's rpm.
				if(IsTrailerActive)
				{
					tyre[4].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[5].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[6].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[7].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[8].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
				
					tyre[9].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[10].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
					tyre[11].Rotate (GetCollider(3).rpm * 6* Time.deltaTime , 0 , 0);
				}
			
			if((Time.timeSinceLevelLoad - timeToCollide) > 0.5f && isCollisionEnable == false)
			{
				isCollisionEnable = true;
			}
		}
		
		
		
		
	}
	
	public void stopAllSounds(){
		carIdle_audio.Stop();
	}
	
	/// <summary>
	/// Looks up the component on every call, and the index must be within wheels.
	/// </summary>
	WheelCollider GetCollider(int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	/// <summary>
	/// Holds every wheel with brake torque of mass*0.9, for example 1350 for mass 1500.
	/// Pause(false) leaves this in place until the next active Update rewrites brakeTorque.
	/// </summary>
	public void Pause(bool val){
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	
	/// <summary>
	/// Sets isGameOver, which stops the input and torque block in Update and both touch loops.
	/// </summary>
	void SetGameOverWithCrash(bool val){
		isGameOver = val;
	}
	
	//** Collision	
	void OnCollisionEnter(Collision collision){
		// Only non-Terrain hits while collisions are enabled are checked. Otherwise the time is
		// stored for the 0.5 s re-enable in Update.
		if(isCollisionEnable == true && collision.collider.tag != "Terrain")
		{
			for(int i =0; i < collision.contacts.Length; i++)
			{
				ContactPoint curColl = collision.contacts[i];
				if(curColl.thisCollider.tag == "Collider" || curColl.otherCollider.tag == "Collider"){
					// Reports the crash to the object tagged GamePlay once, because iscollided is
					// never reset in this class.
					if(!iscollided){
						GameObject gameObj = GameObject.FindGameObjectWithTag("GamePlay");
						// Needs an object tagged GamePlay; true ends its game.
						gameObj.SendMessage("SetGameOverWithCrash", true);
						GetComponent<AudioSource>().PlayOneShot(crashsound);
						
						
						iscollided = true;
						break;
					}	
				}
			}
		}
		else
			timeToCollide = Time.timeSinceLevelLoad;
	}
	
	void OnCollisionStay(Collision collision){	
		
	}
	/// <summary>
	/// These three helpers look only at the first touch's phase and return false when there are no
	/// touches.
	/// </summary>
	bool isTouchDown(){
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				return true;
		
		return false;
	}
	bool isTouchMoved(){
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
				return true;
		
		return false;
	}
	bool isTouchEnded(){
		if(Input.touchCount>0)
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
				return true;
		
		return false;
	}
}
