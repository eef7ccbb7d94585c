/*
 * Plays the Part scene with the Play helpers: the magnet's effect on the rock, and dragging the
 * platform.
 */
extern alias part;
using UnityEngine;
using Xunit;

// One test a job of the older part, started at its own scene.
public class PartJobs : Play {

	[Fact]
	public void MagnetFieldPullsTheRockWhileItIsOn () {
		Engine.Start ("Part");
		Rigidbody2D rock = Get<Rigidbody2D> ("Rock");
		Click ("Magnet");
		Assert.Equal ("on", Get<AudioSource> ("Magnet").clip.name);
		Assert.Equal (Color.white, Get<SpriteRenderer> ("Magnet").color);
		Wait (0.5f);
		Assert.True (rock.velocity.y > 0);
		Click ("Magnet");
		Assert.Equal ("off", Get<AudioSource> ("Magnet").clip.name);
		Assert.Equal (Color.grey, Get<SpriteRenderer> ("Magnet").color);
		Vector2 speed = rock.velocity;
		Wait (0.5f);
		Assert.Equal (speed, rock.velocity);
	}

	[Fact]
	public void PlatformFollowsTheDragButStaysOnScreen () {
		Engine.Start ("Part");
		// Screen x 500 gives world x 1.4 and 900 gives 3.4; going back to 500 returns it to 1.4,
		// with y at 0.6 throughout.
		Engine.Drag (Find ("Plateform"), 500, 700);
		AssertAt (1.4f, 0.6f, "Plateform");
		Engine.Drag (Find ("Plateform"), 900, 700);
		AssertAt (3.4f, 0.6f, "Plateform");
		Engine.Drag (Find ("Plateform"), 500, 700);
		AssertAt (1.4f, 0.6f, "Plateform");
	}
}
