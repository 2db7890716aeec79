// Stand-in for Unity's renderer, speaker and immediate GUI: textures, sprites and clips are named blank
// placeholders; what would be drawn or played is kept, so that the player can list it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class GUISkin : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public static class GUI {
		// The stand-in's own: the boxes drawn in the last OnGUI pass.
		public static readonly List<Rect> boxes = new List<Rect>();

		public static void Box(Rect position, string text) {
			boxes.Add(position);
		}
	}

	public class Canvas : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Animator : Behaviour {
		// The stand-in's own: the parameters as set.
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		public void SetInteger(string name, int value) {
			parameters[name] = value;
		}

		internal override Component Copy() {
			Animator a = (Animator)base.Copy();
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
	}
}
