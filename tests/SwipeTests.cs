/*
 * Drives the fake Input through single frames to check swipe deltas and the swipe panel's
 * dragging. Frame writes the mouse position and the button flags, then runs one frame. The flags
 * default to false, so a press or a release lasts exactly one frame.
 */
using UnityEngine;
using Xunit;

public class SwipeTests : SceneTest
{
	private static void Frame(float x, float y, bool down = false, bool up = false) {
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.mouseButtonDown = down;
		Input.mouseButtonUp = up;
		Host.RunFrame(0.02f);
	}

	[Fact]
	public void SimpleSwipeGivesTheMouseDeltaTimesTheFrameTimeUntilRelease() {
		SimpleSwipe swipe = Add<SimpleSwipe>("SimpleSwipe");
		swipe.gameObject.SetActive(true);
		Frame(100f, 0f, down: true);
		Assert.Equal((0f, 0f), (swipe.dx, swipe.dy));
		Frame(112f, 5f);
		// Each delta is the mouse movement times the frame time: dx is (112 - 100) * 0.02 = 0.24
		// and dy is 5 * 0.02 = 0.1.
		Assert.Equal(0.24f, swipe.dx, 4);
		Assert.Equal(0.1f, swipe.dy, 4);
		Frame(112f, 5f, up: true);
		Frame(130f, 5f);
		// After the release, further mouse movement leaves both deltas at zero.
		Assert.Equal((0f, 0f), (swipe.dx, swipe.dy));

		swipe.SetIsOn(true);
		Frame(130f, 5f, down: true);
		Frame(150f, 9f);
		Assert.NotEqual(0f, swipe.dx);
		swipe.SetIsOn(false);
		// SetIsOn(false) clears both deltas at once, without waiting for a frame.
		Assert.Equal((0f, 0f), (swipe.dx, swipe.dy));
	}

	[Fact]
	public void ThePanelEasesTowardTheDragBetweenItsBorders() {
		kGh2027gT7128EbR42na.SwipePanelLevel panel = Add<kGh2027gT7128EbR42na.SwipePanelLevel>("SwipePanelLevel");
		Transform transform = panel.GetComponent<Transform>();
		transform.position = new Vector3(100f, 7f, 0f);
		panel.leftBorderX = 50f;
		panel.gameObject.SetActive(true);
		Input.mousePosition = new Vector3(0f, 0f, 0f);
		panel.SetActiveSwipe(true);

		Input.mousePosition = new Vector3(200f, 30f, 0f);
		Host.RunFrame(0.5f);
		// Dragging 200 to the right over a 0.5 s frame moves the panel's x from 100 to 200. The
		// vertical movement is ignored, so y keeps its 7.
		Assert.Equal(new Vector3(200f, 7f, 0f), transform.position);
		Input.mousePosition = new Vector3(5000f, 0f, 0f);
		Host.RunFrame(1f);
		// A far drag to the right stops at half the screen width, and a far drag to the left stops
		// at leftBorderX.
		Assert.Equal(Screen.width / 2, transform.position.x);
		Input.mousePosition = new Vector3(-5000f, 0f, 0f);
		Host.RunFrame(1f);
		Assert.Equal(50f, transform.position.x);
	}
}
