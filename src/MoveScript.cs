/*
 * Moves its object every frame and destroys it after 3 seconds, or sooner once its z drops below
 * ConfigGameplayer.endMoveBot.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
		public float countTimeDestroy = 0f;
   

		public Vector2 speed = new Vector2 (100, 100);
		public float moveSpeed = 100f;
   
		public Vector2 direction = new Vector2 (-1, 0);
   

		public float timeDestroyObject = 4f;

		public bool isMove = true;


		public bool moveThuong = true;
		public bool moveKoThuongY = true;

		void Start ()
		{
				// Overwrites the inspector value, so the timed destroy fires 3 seconds after
				// Start; destroyObject then counts this same field upward.
				countTimeDestroy = 3f;
				Invoke ("destroyOb", countTimeDestroy);
			


		}
    
   
   
		// Update is called once per frame
		void Update ()
		{

				this.destroyObject ();
				if (isMove) {
						if (moveThuong) {
								// Skips movement while deltaTime is 0, as when the game is paused.
								if (Time.deltaTime > 0) {
										float yPre = this.transform.position.y;
										this.transform.Translate (Vector3.right * moveSpeed * Time.deltaTime);

										// Moves along local z by the change in y from the step
										// above; for example, a step that raises y by 2 also
										// shifts z by 2.
										this.transform.Translate (0, 0, this.transform.position.y - yPre);
								}
						} else {
								if (moveKoThuongY) {
										// These branches move by speed once per frame without
										// deltaTime, so the distance covered depends on frame
										// rate.
										this.transform.position += this.transform.up * -this.speed.y;
								} else {
										this.transform.position += this.transform.right * this.speed.x;

								}
						} 
				}
		}
    
		void destroyObject ()
		{
				countTimeDestroy += Time.deltaTime;
				if (this.transform.position.z < ConfigGameplayer.endMoveBot) {
						Destroy (this.gameObject);
				}
		}

		void destroyOb ()
		{
				Destroy (this.gameObject);
		}
}
