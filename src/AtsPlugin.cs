namespace BlocklyAts {
	// The class that the simulator loads; it calls Program's handlers directly.
	public class AtsPlugin {
		public readonly AtsProgram Program;
		private ApiProxy _c = new ApiProxy();
		private FunctionCompanion _f = new FunctionCompanion();
		public AtsPlugin() {
			Program = new AtsProgram(_c, _f);
			_f.Program = Program;
		}
		// One frame: time in milliseconds.
		public void Elapse(int time, int[] panel, int[] sound) {
			_c.Panel = panel;
			_c.Sound = sound;
			_f.Elapse(time);
			Program.Elapse();
		}
	}
}
