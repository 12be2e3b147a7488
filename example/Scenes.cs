/*
 * Fills the scene manager's build list with methods that create each scene's objects and wire
 * their references to one another. Register must run before any load, because loads look scenes up
 * in this list by index or by name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The build list: each scene built in code as its scene file would hold it.</summary>
public static class Scenes
{
	public static void Register()
	{
		// Cleared first so that repeated calls, which the tests make before each case, leave six
		// entries rather than adding more.
		SceneManager.scenes.Clear();
		// List order gives the indices: startup is 0, which the host loads first, and the three
		// levels share one builder.
		SceneManager.scenes.AddRange(new (string, Action)[] {
			("startup", Startup), ("menu", Menu), ("level1", Level), ("level2", Level), ("level3", Level), ("animals", Animals) });
	}

	/// <summary>
	/// Creates an object carrying one T at the given position and returns that component; for
	/// Add&lt;Transform&gt; the object's own transform is returned.
	/// </summary>
	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component
	{
		var o = new GameObject(name, typeof(T));
		o.transform.position = new Vector3(x, y, z);
		return o.GetComponent<T>();
	}

	static void Startup() => Add<startUpScript>("startUp").mapObj = new GameObject("map");

	static void Menu()
	{
		Add<Image>("btn_music").sprite = new Sprite { name = "music on" };
		var holder = Add<Animation>("mainHolder");
		holder.clip = new AnimationClip { length = 1 };
		var handler = new GameObject("menu", typeof(AudioSource), typeof(eventHandlerMain)).GetComponent<eventHandlerMain>();
		handler.mainHolder = holder.gameObject;
		handler.textHolder = new GameObject("textHolder");
		handler.musicOffBtn = new Sprite { name = "music off" };
		Add<levelEventHandler>("levelSelect").mainHolder = holder.gameObject;
		// Only the first level button starts interactable; all three carry the levelButton tag.
		for (int i = 1; i <= 3; i++)
			new GameObject("level" + i, typeof(Button), typeof(Image)) { tag = "levelButton" }.GetComponent<Button>().interactable = i == 1;
	}

	static void Level()
	{
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraZoom), typeof(MouseAngle)).GetComponent<CameraZoom>();
		camera.transform.position = new Vector3(0, 3, -8);
		camera.camSpot = Add<Transform>("camSpot", 0, 3, -8);
		// The UI sits apart from the world, so only the steering wheel lies under the gui camera's rays.
		var guiCamera = Add<Camera>("guiCamera", 0, 100, -10);
		// A 3 by 3 box at the gui camera's x and y, 10 units in front of it along z.
		var wheel = Add<Collider>("steeringWheel", 0, 100, 0);
		wheel.size = new Vector3(3, 3, 0.1f);
		var steering = wheel.gameObject.AddComponent<TouchSteering>();
		steering.camToUse = guiCamera;
		var tractor = new GameObject("tractor", typeof(Rigidbody), typeof(setMass), typeof(DriveScript), typeof(hitSomething));
		var drive = tractor.GetComponent<DriveScript>();
		camera.focusPoint = tractor.transform;
		steering.vehicleScript = drive;
		// The marker's position (0, -0.5, 0.3) is the centre of mass the tractor's body is
		// expected to take.
		tractor.GetComponent<setMass>().centerOfMass = Add<Transform>("centerOfMass", 0, -0.5f, 0.3f);
		drive.frontLeftWheel = Add<WheelCollider>("wheelFL", -1, 0.5f, 1.5f);
		drive.frontRightWheel = Add<WheelCollider>("wheelFR", 1, 0.5f, 1.5f);
		Add<wheelBoardAlignment>("wheelFLMesh").CorrespondingCollider = drive.frontLeftWheel;
		Add<wheelBoardAlignment>("wheelFRMesh").CorrespondingCollider = drive.frontRightWheel;
		Add<trailerWheelAlignment>("trailerWheelMesh").CorrespondingCollider = Add<WheelCollider>("trailerWheel", 0, 0.5f, -4);
		Add<cabSteering>("cab").wheelDegree = steering;
		new GameObject("mirror", typeof(Camera), typeof(invertMirror));
		var gui = Add<controlScript>("gui");
		gui.failedPanel = new GameObject("failedPanel");
		gui.failedPanel.SetActive(false);
		tractor.GetComponent<hitSomething>().guiController = gui;
		new GameObject("fpsText", typeof(GUIText), typeof(fps));
		new GameObject("fpsCounter", typeof(ShowFps));
		new GameObject("windmill", typeof(Rotate));
		// Tagged noHit; the tests expect a collision with it not to fail the level, unlike a
		// collision with the fence.
		new GameObject("ground") { tag = "noHit" };
		new GameObject("fence");
	}

	static void Animals()
	{
		var gui = Add<GUIScript>("gui");
		gui.animal = new GameObject("animal", typeof(Animation));
		gui.skin = new GameObject("skin", typeof(Renderer));
		// mat1 is the material the skin starts with, and mat2 is the one to swap to.
		gui.mat1 = gui.skin.GetComponent<Renderer>().material = new Material { name = "skin1" };
		gui.mat2 = new Material { name = "skin2" };
	}
}
