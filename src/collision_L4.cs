/*
 * Ends the run when this object's trigger meets an object tagged head, or tagged tail while
 * playerauto_L4.tailTrigger is set. The horse is hidden, horseregoll and regdolnormal are shown
 * and destroyed after 8 s, and the static gameover flag is raised. A head contact while the
 * horse's jump clip plays adds 20 to the score instead.
 */
using System;
using UnityEngine;

[Serializable]
public class collision_L4 : MonoBehaviour {
	
	
	// _________________ Class Level Members Defined _________________
	public GameObject enemyRegdollPrefabnormal;
	public RaycastHit hit;
	public GameObject cube;
	public GameObject player;
	public GameObject regdolnormal;
	public GameObject horse;
	public GameObject horseregoll;
	[NonSerialized]
	public static bool gameover;
	

	
	
	// _________________ User Defined Methods _________________
	
	
	
	// For Initialization
	public collision_L4() {
	}
	
	
	// _________________ Implemented Implicitly _________________
	public virtual void Start() {
		// gameover and score.p are reset each time this object starts.
		collision_L4.gameover = false;
		this.cube = UnityEngine.GameObject.Find("h3");
		score.p = 0;
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "head") {
			if (!this.horse.animation.IsPlaying("jump")) {
				this.horse.SetActive(false);
				this.horseregoll.SetActive(true);
				this.regdolnormal.SetActive(true);
				Destroy(this.horseregoll, 8f);
				Destroy(this.regdolnormal, 8f);
				collision_L4.gameover = true;
			}
			else {
				ScoreManipulation.gameScore = ScoreManipulation.gameScore + 20;
			}
		}
		else if (collision.gameObject.tag == "tail" && playerauto_L4.tailTrigger) {
			this.horse.SetActive(false);
			this.horseregoll.SetActive(true);
			this.regdolnormal.SetActive(true);
			Destroy(this.horseregoll, 8);
			Destroy(this.regdolnormal, 8);
			collision_L4.gameover = true;
		}
	}
	
}
