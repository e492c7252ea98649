/*
 * Plays sounds when the doors open on a one-man train, with sound indexes and delays set by
 * beacons. Each Elapse call reads panel 225 to switch one-man mode on and derives the door state
 * from panels 205 and 206. When that state differs from the last one handled, it starts or stops
 * the sounds and two named timers. The timer tick handlers end the looping sound and start the
 * follow-up sound.
 */
namespace BlocklyAts {
	public class AtsProgram {
		private dynamic oneman;
		private dynamic seiriken_loop;
		private dynamic door_opn;
		private dynamic door_opnN;
		private dynamic S_NO_seiriken;
		private dynamic seiriken_sec;
		private dynamic S_NO_yukusaki;
		private dynamic S_NO_nakami;
		private dynamic yukusaki_sec;
		private ApiProxy _c;
		private FunctionCompanion _f;
		private void OnOneManDoorOpened()
		{
			// A sound index of 0 means that sound is not configured, so it is skipped.
			if (S_NO_seiriken != 0)
			{
				seiriken_loop = true;
				// The tick handler clears seiriken_loop, so Elapse keeps refreshing this sound's
				// level until the delay ends.
				_f.SetTimer("_E6_95_B4_E7_90_86_E5_88_B8_E5_86_8D_E7_94_9F", C.Int(seiriken_sec), false);
			}
			if (S_NO_yukusaki != 0)
			{
				_c.SetLegacySound(
					C.Int(S_NO_yukusaki),
					1
				);
				_f.SetTimer("_E4_B8_AD_E8_BA_AB_E3_81_AE_E5_86_8D_E7_94_9F_E3_83_88_E3_83_AA_E3_82_AC", C.Int(yukusaki_sec), false);
			}
		}
		private void UpdateDoorState()
		{
			// Either panel being nonzero counts as open; for example, 0 and 1 sum to 1, which sets
			// door_opn to true.
			if (_c.GetPanel(205) + _c.GetPanel(206) != 0)
			{
				door_opn = true;
			}
			else
			{
				door_opn = false;
			}
		}
		private void OnOneManDoorClosed()
		{
			_f.CancelTimer("_E6_95_B4_E7_90_86_E5_88_B8_E5_86_8D_E7_94_9F", true);
			_f.CancelTimer("_E4_B8_AD_E8_BA_AB_E3_81_AE_E5_86_8D_E7_94_9F_E3_83_88_E3_83_AA_E3_82_AC", false);
			_c.SetLegacySound(
				C.Int(S_NO_yukusaki),
				-10000
			);
			_c.SetLegacySound(
				C.Int(S_NO_nakami),
				-10000
			);
		}
		public AtsProgram(ApiProxy c, FunctionCompanion f) {
			this._c = c;
			this._f = f;
		}
		public void Elapse() {
			// This repeats every frame while the flag is set.
			if (seiriken_loop == true)
			{
				_c.SetLegacySoundLV(
					C.Int(S_NO_seiriken),
					100
				);
			}
			// Once set, oneman stays true until Initialize, because a panel value other than 1
			// does not clear it.
			if (_c.GetPanel(225) == 1)
			{
				oneman = true;
			}
			UpdateDoorState();
			if (oneman == true)
			{
				if (door_opn != door_opnN)
				{
					if (door_opn == true)
					{
						OnOneManDoorOpened();
					}
					else
					{
						OnOneManDoorClosed();
					}
					// Recording the handled state makes each open or close fire once per change,
					// not on every frame.
					door_opnN = door_opn;
				}
			}
		}
		public void _etimertick__E6_95_B4_E7_90_86_E5_88_B8_E5_86_8D_E7_94_9F() {
			seiriken_loop = false;
			_c.SetLegacySound(
				C.Int(S_NO_seiriken),
				-10000
			);
		}
		public void SetBeacon(int _pbeaconType, int _pbeaconOptional, int _pbeaconSignal, double _pbeaconDistance) {
			// Beacon types 330 to 334 each store their optional value into one setting, and other
			// types are ignored.
			if (_pbeaconType == 330)
			{
				S_NO_seiriken = _pbeaconOptional;
			}
			if (_pbeaconType == 331)
			{
				seiriken_sec = _pbeaconOptional;
			}
			if (_pbeaconType == 332)
			{
				S_NO_yukusaki = _pbeaconOptional;
			}
			if (_pbeaconType == 333)
			{
				yukusaki_sec = _pbeaconOptional;
			}
			if (_pbeaconType == 334)
			{
				S_NO_nakami = _pbeaconOptional;
			}
		}
		public void _etimertick__E4_B8_AD_E8_BA_AB_E3_81_AE_E5_86_8D_E7_94_9F_E3_83_88_E3_83_AA_E3_82_AC() {
			if (S_NO_nakami != 0)
			{
				_c.SetLegacySound(
					C.Int(S_NO_nakami),
					1
				);
			}
		}
		/// <summary>
		/// The two delays are not reset here, so they keep their last beacon values.
		/// </summary>
		public void Initialize(int _pinitindex) {
			oneman = false;
			door_opn = false;
			door_opnN = false;
			seiriken_loop = false;
			S_NO_seiriken = 0;
			S_NO_yukusaki = 0;
			S_NO_nakami = 0;
		}
		public void KeyDown(int _pkey) {
			return;
		}
		public void KeyUp(int _pkey) {
			return;
		}
		public void HornBlow(int _phorntype) {
			return;
		}
		public void DoorChange() {
			return;
		}
		public void DoorChangeAny() {
			return;
		}
		public void SetSignal(int _psignal) {
			return;
		}
		public void PerformAI() {
			return;
		}
		public void Load() {
			return;
		}
		public void Unload() {
			return;
		}
	}
}
