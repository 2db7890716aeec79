// Stand-in for Unity's uGUI: the fields the scripts set, and a button's click handler.
using System;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Toggle : Behaviour {
		public bool isOn;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		// What the scene wires to its onClick.
		public Action onClick;
	}
}
