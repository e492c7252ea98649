namespace BlocklyAts {
	// The simulator's per-frame panel and sound arrays.
	public class ApiProxy {
		public int[] Panel;
		public int[] Sound;
		public int GetPanel(int i) {
			return Panel[i];
		}
		// Legacy values: -10000 stop, 1 play once, 2 continue, 0 to -10000 loop at that attenuation.
		public void SetLegacySound(int i, int v) {
			Sound[i] = v;
		}
		// Loops sound i at a volume of 0 to 100 percent.
		public void SetLegacySoundLV(int i, double volume) {
			Sound[i] = (int)(volume * 100 - 10000);
		}
	}
}
