// Rat's jobs, one test each.
using UnityEngine;
using Xunit;

public class RatTests
{
	/// <summary>
	/// xUnit builds a new RatTests for each test, so every Fact begins with its own Rat with
	/// start_x 3 and start_z -2.
	/// </summary>
	Rat rat = new() { start_x = 3, start_z = -2 };

	[Fact]
	public void keys_move_and_turn_it()
	{
		rat.OnEpisodeBegin();
		Input.keys = "dwq";
		Assert.Equal(new[] { 0, 3.1f, -1.9f, 6.0831857f }, rat.Step(3));
	}

	[Fact]
	public void a_wall_hit_is_the_sides_alone()
	{
		rat.controller.collisionFlags = CollisionFlags.Sides;
		Assert.Equal(1, rat.Step(3)[0]);
		rat.controller.collisionFlags |= CollisionFlags.Below;
		Assert.Equal(0, rat.Step(3)[0]);
	}

	[Fact]
	public void falling_off_starts_again()
	{
		rat.transform.position = new(0, -1, 0);
		// The expected values are the start x 3 and z -2, so this step began the episode again.
		Assert.Equal(new[] { 0, 3f, -2, 0 }, rat.Step(3));
	}
}
