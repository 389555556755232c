// Stand-in for Unity's UI (UnityEngine.UI): toggles, toggle groups and buttons, with their change and click
// events as plain delegates that the start program sets.
using System;

namespace UnityEngine.UI {

	public class ToggleGroup : Component {
	}

	public class Toggle : Component {
		public ToggleGroup group;
		public Action<bool> onValueChanged;
		bool on;

		// A new value calls onValueChanged; one turned on turns the others of its group off first.
		public bool isOn {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (on && group != null) {
					foreach (var t in group.gameObject.GetComponentsInChildren<Toggle> ())
						if (t != this && t.group == group)
							t.isOn = false;
				}
				onValueChanged?.Invoke (on);
			}
		}
	}

	public class Button : Component {
		public Action onClick;
	}
}
