/*
 * Turns the first screen touch into swipe messages for Player: the touch's start point is kept,
 * and when the touch ends, each axis whose travel exceeds its minimum sends one message naming the
 * direction. Both axes are checked, so one diagonal swipe can send two messages.
 */
using System;
using UnityEngine;

[Serializable]
public class SwipeDetector : MonoBehaviour
{
	public float minSwipeDistY;
	
	public GameObject Player;
	
	public float minSwipeDistX;

	/// <summary>
	/// Written when a touch begins and read when it ends.
	/// </summary>
	private Vector2 startPos;

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			TouchPhase phase = touch.phase;
			if (phase == TouchPhase.Began)
			{
				startPos = touch.position;
			}
			else
			{
				if (phase == TouchPhase.Ended)
				{
					// Only the y components differ, so this is the absolute vertical travel; start
					// y 100 and end y 40 give 60.
					float swipeDistY = (new Vector3(0f, touch.position.y, 0f) - new Vector3(0f, this.startPos.y, 0f)).magnitude;
					if (swipeDistY > this.minSwipeDistY)
					{
						// Unity screen y grows upward, so a positive sign means a swipe up.
						float swipeValueY = Mathf.Sign(touch.position.y - this.startPos.y);
                        if (swipeValueY > 0f)
                        {
                            this.Player.SendMessage("isswipeup");
                        }
                        else
                        {
                            if (swipeValueY < 0f)
                            {
                                this.Player.SendMessage("isswipedown");
                            }
                        }
					}
					// The horizontal check is the same, using x.
					float swipeDistX = (new Vector3(touch.position.x, 0f, 0f) - new Vector3(this.startPos.x, 0f, 0f)).magnitude;
					if (swipeDistX > this.minSwipeDistX)
					{
						float swipeValueX = Mathf.Sign(touch.position.x - this.startPos.x);
                        if (swipeValueX > 0f)
                        {
                            this.Player.SendMessage("isswiperight");
                        }
                        else
                        {
                            if (swipeValueX < 0f)
                            {
                                this.Player.SendMessage("isswipeleft");
                            }
                        }
					}
				}
			}
		}
	}
}
