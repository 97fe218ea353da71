/*
 * Chooses one of eleven cameraSmudge textures for self.guiTexture according to which, then
 * finishes. The first MoveNext tests which against 0 through 10 in order and assigns the matching
 * field. Each match yields once with its own state, and states 1 to 11 all lead to the same
 * ending. A value outside 0 to 10 changes nothing and ends iteration at once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class SetCameraSmudge___generator160_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected object selected;

	protected object which;

	protected SetSmudge self;

	public SetCameraSmudge___generator160_Enumerator(object which, SetSmudge self_) {
		this.which = which;
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			// Resuming after any texture branch finishes identically, so the state number only
			// records which branch ran.
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
				Yield(12, null);
				return false;
			case 12:
				return false;
		}

		selected = which;
		// The value in which is untyped, so each test goes through runtime equality. For example,
		// which = 3 fails the first three tests, sets cameraSmudge3 and yields with state 4.
		if (RuntimeServices.EqualityOperator(selected, 0)) {
			self.guiTexture.texture = self.cameraSmudge0;
			return Yield(1, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 1)) {
			self.guiTexture.texture = self.cameraSmudge1;
			return Yield(2, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 2)) {
			self.guiTexture.texture = self.cameraSmudge2;
			return Yield(3, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 3)) {
			self.guiTexture.texture = self.cameraSmudge3;
			return Yield(4, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 4)) {
			self.guiTexture.texture = self.cameraSmudge4;
			return Yield(5, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 5)) {
			self.guiTexture.texture = self.cameraSmudge5;
			return Yield(6, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 6)) {
			self.guiTexture.texture = self.cameraSmudge6;
			return Yield(7, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 7)) {
			self.guiTexture.texture = self.cameraSmudge7;
			return Yield(8, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 8)) {
			self.guiTexture.texture = self.cameraSmudge8;
			return Yield(9, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 9)) {
			self.guiTexture.texture = self.cameraSmudge9;
			return Yield(10, null);
		}
		if (RuntimeServices.EqualityOperator(selected, 10)) {
			self.guiTexture.texture = self.cameraSmudge10;
			return Yield(11, null);
		}

		// Reached only when which matched none of 0 to 10. No texture is changed and MoveNext
		// returns false without yielding a value.
		Yield(12, null);
		return false;
	}
}
}
