using System.Collections.Generic;
using System.Linq;

namespace BlocklyAts {
	// Named timers on the simulator's clock; each calls the program's "_etimertick_" + name.
	public class FunctionCompanion {
		public object Program;
		private int _time;
		private Dictionary<string, (int Due, double Seconds, bool Cycle)> _timers = new Dictionary<string, (int, double, bool)>();
		public void SetTimer(string name, double seconds, bool cycle) {
			_timers[name] = (_time + (int)(seconds * 1000), seconds, cycle);
		}
		public void CancelTimer(string name, bool tick) {
			if (_timers.Remove(name) && tick)
			{
				Tick(name);
			}
		}
		// Runs the timers that are due at this frame's time.
		public void Elapse(int time) {
			_time = time;
			foreach (var (name, timer) in _timers.ToList())
			{
				if (timer.Due <= time)
				{
					if (timer.Cycle)
					{
						SetTimer(name, timer.Seconds, true);
					}
					else
					{
						_timers.Remove(name);
					}
					Tick(name);
				}
			}
		}
		private void Tick(string name) {
			Program.GetType().GetMethod("_etimertick_" + name).Invoke(Program, null);
		}
	}
}
