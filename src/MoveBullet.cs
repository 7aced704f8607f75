using UnityEngine;

/**
 * Di chuyển đạn theo hướng bắn
 * */
public class MoveBullet : MonoBehaviour
{
		public float speedMove = 2000f;		private bool moveRight = true;

		// Use this for initialization


		void Start ()
		{
		}
		/**
     * Bắt đầu Bắn theo hướng dương x hoặc âm x
     * */
		public void startMove (bool moveRight, float speedMove)
		{
				// The speed is in world units per second, since Update multiplies it by
				// Time.deltaTime.
				this.speedMove = speedMove;
				this.moveRight = moveRight;
				//hướng viên đạn theo hướng nhân vật bắn
				if (this.GetComponent<tk2dSprite> () != null) {
						if (moveRight) {
								this.GetComponent<tk2dSprite> ().scale = new Vector3 (1, this.GetComponent<tk2dSprite> ().scale.y, this.GetComponent<tk2dSprite> ().scale.z);
						} else {
								this.GetComponent<tk2dSprite> ().scale = new Vector3 (-1, this.GetComponent<tk2dSprite> ().scale.y, this.GetComponent<tk2dSprite> ().scale.z);
						}
				}

				// Every bullet is destroyed 3 seconds after it is fired, even if it never hits
				// anything.
				Invoke ("destroyBullet", 3.0f);
		}
     
		// Update is called once per frame
		void Update ()
		{
				if (moveRight) {
						this.transform.Translate (speedMove * Time.deltaTime, 0, 0);
				} else {
						this.transform.Translate (-1 * speedMove * Time.deltaTime, 0, 0);
				}
		}

		void destroyBullet ()
		{
				Destroy (this.gameObject);
		}
}
