// Jobs 6-11: the globe of scene 1.
using System.Globalization;
using UnityEngine;
using Xunit;

public class GlobeTests : Play
{
	private static Quaternion Globe
	{
		get { return Find<GlobeCameraController>().earth.rotation; }
	}

	private static string Detail
	{
		// The globe material's detail texture is one of the Map_Objects/Areas textures, which are
		// named after a continent or default.
		get { return Find<GlobeCameraController>().mat.GetTexture("_Detail").name; }
	}

	[Fact]
	public void DragTurnsTheGlobeAndMovesTheCameraAndSlowsAfterRelease()
	{
		ToGlobe();
		// The drag turns the globe. The velocity it leaves must fall below half within a second
		// and still stay above 0.01.
		Run("drag 600 240 300 240");
		Quaternion turned = Globe;
		Assert.NotEqual(Quaternion.identity, turned);
		float speed = Find<GlobeCameraController>().currentVelocity.magnitude;
		Run("wait 1");
		Assert.NotEqual(turned, Globe);
		Assert.InRange(Find<GlobeCameraController>().currentVelocity.magnitude, 0.01f, speed / 2);
		Run("drag 400 300 400 150");
		// The camera starts at (0, 0, -100), so a vertical drag must move it below y -1.
		Assert.True(Camera.main.transform.position.y < -1);
	}

	[Fact]
	public void SwipeTurnsTheGlobe()
	{
		ToGlobe();
		Run("swipe 600 240 300 240");
		Assert.NotEqual(Quaternion.identity, Globe);
	}

	[Fact]
	public void DragOverTheOpenListDoesNotTurn()
	{
		ToGlobe();
		// The click at 40 20 opens the continent list. A drag over the list must leave the globe
		// and camera as scene 1 made them.
		Run("click 40 20", "drag 170 300 185 200");
		Assert.Equal(Quaternion.identity, Globe);
		Assert.Equal(new Vector3(0, 0, -100), Camera.main.transform.position);
	}

	[Fact]
	public void ZoomStaysWithinFourAndHundred()
	{
		ToGlobe();
		Run("pinch 200");
		// The lens starts at orthographicSize 30, so the pinch must zoom in without reaching
		// either bound. Scroll and the Y and T keys then hit the bounds of 100 and 4.
		Assert.InRange(Camera.main.orthographicSize, 4.1f, 29.9f);
		Run("scroll -100");
		Assert.Equal(100, Camera.main.orthographicSize);
		Run("scroll 100");
		Assert.Equal(4, Camera.main.orthographicSize);
		Run("key Y 1");
		Assert.Equal(100, Camera.main.orthographicSize);
		Run("key T 1");
		Assert.Equal(4, Camera.main.orthographicSize);
	}

	[Fact]
	public void TheGlobeSpinsByItselfAfterTheDelay()
	{
		ToGlobe();
		// Left alone, the globe keeps still for 4.5 s and has turned by 5.5 s.
		Run("wait 4.5");
		Assert.Equal(Quaternion.identity, Globe);
		Run("wait 1");
		Assert.NotEqual(Quaternion.identity, Globe);
	}

	[Theory]
	[InlineData("en-US", "Europe", "Europe continent covers")]
	[InlineData("ru-RU", "Европа", "Европа – это часть света")]
	public void TheListFliesToAContinentAndShowsItsDescription(string culture, string name, string description)
	{
		// The culture is set after the Play constructor and still takes effect, because
		// Application.systemLanguage reads it on each get.
		CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(culture);
		ToGlobe();
		Run("click 40 20", "show");
		Assert.True(Shows("label", name));
		// After the flight, the lens matches the continent views' orthographicSize of 20. The
		// Europe marker, 25 from the centre, must lie within 0.5 of the globe's front.
		Run("click 80 395", "wait 5");
		Assert.StartsWith(description, Find<UserInterface>().toolTipMessage);
		Assert.True(Shows("label", Find<UserInterface>().toolTipMessage));
		Assert.Equal("Europe", Detail);
		Assert.Equal(20, Camera.main.orthographicSize, 0.2);
		Assert.True(Find<GlobeCameraController>().earth.FindChild("Europe").position.z < -24.5f);
		Run("click 600 240", "wait 1");
		Assert.False(Find<UserInterface>().showToolTip);
		Run("tap 400 240");
		Assert.True(Find<UserInterface>().showToolTip);
		Assert.StartsWith(description, Find<UserInterface>().toolTipMessage);
	}

	[Fact]
	public void ASwipeScrollsTheList()
	{
		ToGlobe();
		Run("click 40 20", "swipe 100 300 100 100", "show");
		Assert.True(Find<UserInterface>().scrollPosition.y > 100);
		Assert.True(Shows("label", "South america"));
		Assert.False(Shows("label", "Africa"));
	}

	[Fact]
	public void AQuickTapOnAMarkerShowsItsContinent()
	{
		ToGlobe();
		// Africa's marker (latitude 5, longitude 20) sits at about (8.5, 2.2). At 8 pixels a unit
		// (half height 30 over 240 pixels), that is x 400 + 68 and y 240 - 17.
		Run("tap 468 223");
		Assert.StartsWith("Africa is", Find<UserInterface>().toolTipMessage);
		Assert.Equal("Africa", Detail);
	}

	[Fact]
	public void ATapWhileThePanelIsOpenOrOnEmptySpaceDoesNothing()
	{
		ToGlobe();
		Run("tap 20 20");
		Assert.False(Find<UserInterface>().showToolTip);
		// Europe's marker, at about (4.2, 19.2), lands at 433 87. While Africa's panel is open
		// that tap is ignored, and after the panel is closed it shows Europe.
		Run("tap 468 223", "wait 1", "tap 433 87");
		Assert.StartsWith("Africa is", Find<UserInterface>().toolTipMessage);
		Run("click 600 240", "wait 1", "tap 433 87");
		Assert.StartsWith("Europe continent", Find<UserInterface>().toolTipMessage);
	}

	[Fact]
	public void ThePanelScrollsClosesOnAQuickClickAndTheAreaReturnsToDefault()
	{
		ToGlobe();
		Run("tap 468 223", "swipe 600 300 600 100");
		Assert.True(Find<UserInterface>().toolTipScrollPosition.y > 100);
		Run("drag 600 240 600 240");
		Assert.True(Find<UserInterface>().showToolTip);
		Run("click 600 240");
		Assert.False(Find<UserInterface>().showToolTip);
		// The area texture returns to default between 9 and 10.5 seconds after the panel closes.
		Run("wait 9");
		Assert.Equal("Africa", Detail);
		Run("wait 1.5");
		Assert.Equal("default", Detail);
	}
}
