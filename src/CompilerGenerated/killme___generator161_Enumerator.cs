/*
 * Destroys self's object, with a noise camera shown in between. Normally it calls
 * ___killingMe(true) and waits two seconds. It then clears the coolHUD text and puts the noise
 * camera above self.cam for half a second. Finally it disables the noise camera and destroys the
 * object. At a time scale of exactly 3, it skips both waits and does the switch and destruction in
 * the first step.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class killme___generator161_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected coolCamControl self;

	public killme___generator161_Enumerator(coolCamControl self_) {
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				self.___coolHUD().GetComponent<GUIText>().text = "";
				self.___noiseCam().GetComponent<Camera>().enabled = true;
				self.___noiseCam().GetComponent<Camera>().depth = 1;
				// Depth 1 over -1 makes the noise camera render on top of cam while both are
				// enabled.
				self.cam.depth = -1;
				return Yield(2, new UnityEngine.WaitForSeconds(0.5f));
			case 2:
				self.___noiseCam().GetComponent<Camera>().enabled = false;
				self.___noiseCam().GetComponent<Camera>().depth = -1;
				UnityEngine.Object.Destroy(self.transform.gameObject);
				Yield(3, null);
				return false;
			case 3:
				return false;
		}

		// The comparison is exact, so any other scale, including 1, takes the delayed path.
		if (UnityEngine.Time.timeScale == 3) {
			self.___noiseCam().GetComponent<Camera>().enabled = true;
			self.___noiseCam().GetComponent<Camera>().depth = 1;
			self.___coolHUD().GetComponent<GUIText>().text = "";
			UnityEngine.Object.Destroy(self.transform.gameObject);
			Yield(3, null);
			return false;
		}

		self.___killingMe(true);
		return Yield(1, new UnityEngine.WaitForSeconds(2));
	}
}
}
