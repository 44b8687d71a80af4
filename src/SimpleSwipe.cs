using UnityEngine;
using UnityEngine.UI;
public class SimpleSwipe : MonoBehaviour {
	// this 2d script will
	// Get the delta values for 2 frame accurate speed.
	// Return to 0,0 when release the thumb finger.

	public bool isOn = true;
	public float dx;
	public float dy;
	public bool isUnscaledDeltaTime;

	float mouseCurrX = 0;
	float mousePrevX = 0;
	float mouseCurrY = 0;
	float mousePrevY = 0;
	bool isTracking = false;
	float trackingTimeLeft=0;

	public void SetIsOn(bool on){
		isOn = on;
		if (!isOn) {
			mouseCurrX = 0;
			mousePrevX = 0;
			mouseCurrY = 0;
			mousePrevY = 0;
			dy = 0;
			dx = 0;
		}

	}

	// Update is called once per frame
	void Update () {
		if (isOn) {


			if (Input.GetMouseButtonDown(0))
			{
				// Tracking lasts for this many seconds of frame time after a press; once
				// trackingTimeLeft drops below zero, isTracking is cleared and deltas stop updating.
				trackingTimeLeft = 1000;
				//Go Motion.
				isTracking= true;
				dy = 0;
				mouseCurrX = Input.mousePosition.x;
				// Prev equals curr here, so the first frame's delta is zero rather than a jump
				// from an old position.
				mousePrevX = mouseCurrX;
				mouseCurrY = Input.mousePosition.y;
				mousePrevY = mouseCurrY;
			}
			if (Input.GetMouseButtonUp(0))
			{
				// Release switches tracking off, so later presses are ignored until SetIsOn(true)
				// is called.
				isOn = false;
				//Go Back.
				dy = 0;
				dx = 0;
			}

			if (trackingTimeLeft<0)
			{
				trackingTimeLeft = 0;
				isTracking = false;
			}

			else
			{

				if (isUnscaledDeltaTime)
				{
					trackingTimeLeft -= Time.unscaledDeltaTime;
				}
				else
				{
					trackingTimeLeft -= Time.deltaTime;
				}
				if (isTracking)
				{
					mousePrevX = mouseCurrX;
					mouseCurrX = Input.mousePosition.x;

					dx = mouseCurrX - mousePrevX;

					mousePrevY = mouseCurrY;
					mouseCurrY = Input.mousePosition.y;

					dy = mouseCurrY - mousePrevY;
				}

			}

				// Example: a 12-pixel move at deltaTime 0.02 gives 0.24.
				if (isUnscaledDeltaTime)
				{

					dx *= Time.unscaledDeltaTime;
					dy *= Time.unscaledDeltaTime;
				}
				else
				{
					dx *= Time.deltaTime;
					dy *= Time.deltaTime;
				}
		}
		else {
			dx = 0;
			dy = 0;
		}

		}
	}
