using System;
using UnityEngine;

[Serializable]
public class Tank_N1_Script : MonoBehaviour {
	Transform mTransform;

	Animator animator;

	//定义动画状态
	public int IdleStateHash = Animator.StringToHash("VehicleTankIdleAnim");
	public int DestroyStateHash = Animator.StringToHash("Base Layer.VehicleTankAnim");

	//一个导弹发射预制件
	public GameObject MissilePrefab;
	//定义攻击炮塔
	public GameObject Turret;

	//一个计时器
	float weapon_Fire_Timer = 10.01f;
	//fire rate
	float weapon_Fire_Delay = 5;

	//主角
	Transform PlayerHelicopter;

	//一个爆炸预制件
	public GameObject explosion_Prefab;
	//碰撞计数
	public int CollisionsCount = 0;

	//目标方向
	public Quaternion targetRotation;

	//攻击范围
	int Range = 250;

	public Transform MissileTube;

	public virtual void Awake () {
		mTransform = this.transform;
	}

	public virtual void Start () {
		animator = this.gameObject.GetComponentInChildren<Animator>();
		PlayerHelicopter = GameObject.FindGameObjectWithTag("Player").transform;
	}

	/// <summary>
	/// Runs every frame; firing is checked before turning, so the missile leaves along the previous
	/// frame's facing.
	/// </summary>
	public virtual void Update () {
		var dir=mTransform.position-PlayerHelicopter.position;
		weapon_Fire_Timer+=Time.deltaTime;
		if(weapon_Fire_Timer<weapon_Fire_Delay){

		}
		else if(this.gameObject.tag.Equals("Finish")){

		}
		else{
			// The timer resets on each elapsed period even when the player is out of range, so a
			// shot can come up to 5 seconds after the player enters range.
			weapon_Fire_Timer=0;
			// Squared distance avoids a square root; 250 range means a 62500 threshold.
			if(dir.sqrMagnitude>Range*Range){

			}
			else{
				FireMissile();
			}
		}
		//turnTower
		targetRotation=Quaternion.LookRotation(mTransform.position-PlayerHelicopter.position);
		Quaternion tmp=mTransform.rotation;
		// Takes only the yaw of the look rotation and keeps the tank's own tilt.
		tmp=Quaternion.Euler(tmp.eulerAngles.x,targetRotation.eulerAngles.y,tmp.eulerAngles.z);
		mTransform.rotation=tmp;
	}

	public virtual void FireMissile () {
		print("FireMissie");
		//Instantiate Prefab
		Instantiate(MissilePrefab, MissileTube.position, mTransform.rotation*Quaternion.Euler(0,180,0));
	}

	public virtual void OnCollisionEnter (Collision collision) {
		// The "Finish" tag marks a tank already dismantled, so later hits are ignored.
		if(this.gameObject.tag.Equals("Finish")){
			return;
		}
		string collisionName = collision.gameObject.name;
		if(collisionName.Equals("HomingMissilePrefab(Clone)")){
			Dismantle(); // Execute self-destruct when hit by a missile
		}
		if(collisionName.Equals("RocketProjectile(Clone)") ){  // Needs 6 rocket hits to destroy the tank
			CollisionsCount++;
			if(CollisionsCount>=6){
				Dismantle();
			}
		}
		// Rockets and bullets share one counter, e.g. 5 rockets plus 9 bullets reach 14.
		if(collisionName.Equals("Bullet(Clone)") ){
			CollisionsCount++;
			if(CollisionsCount>=14){
				Instantiate(explosion_Prefab,collision.collider.transform.position,mTransform.rotation);
				Dismantle(); // Execute self-destruct when hit by bullet
			}
		}
		if(collisionName.Equals("Bomb(Clone)") ){
			Dismantle(); // Execute self-destruct when hit by a bomb
		}
	}

	/// <summary>
	/// Sets the tag first so repeated hits during the 5 second animation do nothing.
	/// </summary>
	public virtual void Dismantle () {
		animator.SetBool("Destroy",true);//摧毁命令
		gameObject.tag = "Finish";
		Invoke ("DestroyObject", 5);
	}
	public virtual void DestroyObject(){
		Destroy(gameObject);
	}
}
