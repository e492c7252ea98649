/*
 * Tests set the program up with beacons and a one-frame panel input, advance simulated time in
 * milliseconds frame by frame, and assert on sound slots. xUnit makes a new instance for each
 * test, so the plugin, the panel array and the sound array (all stopped at -10000) start fresh
 * every time.
 */
using System.Linq;
using Xunit;

namespace BlocklyAts.Tests {
	public class Tests {
		private AtsPlugin _p = new AtsPlugin();
		private int[] _panel = new int[256];
		private int[] _sound = Enumerable.Repeat(-10000, 256).ToArray();
		// Markers 330 to 334, the first replaced, then one frame with panel 225 at 1 when oneman.
		private void Start(int ticket, int destination, bool oneman = true) {
			_p.Program.Load();
			_p.Program.Initialize(0);
			_p.Program.SetBeacon(330, 9, 0, 0);
			var values = new[] { ticket, 3, destination, 2, 7 };
			for (var i = 0; i < 5; i++)
			{
				_p.Program.SetBeacon(330 + i, values[i], 0, 0);
			}
			_panel[225] = oneman ? 1 : 0;
			Frame(0);
			// Clearing panel 225 after the first frame means later frames never see it set.
			_panel[225] = 0;
		}
		private void Frame(int time) {
			_p.Elapse(time, _panel, _sound);
		}
		[Fact]
		public void DoorsOpening() {
			Start(5, 6);
			_panel[205] = 1;
			Frame(100);
			Assert.Equal((-10000, 1, -10000), (_sound[5], _sound[6], _sound[7]));
			Frame(200);
			Assert.Equal(0, _sound[5]);
			Frame(2100);
			Assert.Equal(1, _sound[7]);
			Frame(3100);
			Assert.Equal(-10000, _sound[5]);
			Frame(3200);
			Assert.Equal(-10000, _sound[5]);
		}
		[Fact]
		public void DoorsClosingStopsAll() {
			Start(5, 6);
			_panel[206] = 1;
			Frame(100);
			Frame(200);
			_panel[206] = 0;
			Frame(300);
			Assert.Equal((-10000, -10000, -10000), (_sound[5], _sound[6], _sound[7]));
			Frame(5000);
			Assert.Equal(-10000, _sound[7]);
		}
		[Fact]
		public void DoorsOutsideOneMan() {
			Start(5, 6, false);
			_panel[205] = 1;
			Frame(100);
			Frame(5000);
			Assert.All(_sound, s => Assert.Equal(-10000, s));
		}
		[Theory]
		[InlineData(0, 6, 1)]
		[InlineData(5, 0, -10000)]
		public void ZeroSoundNumberSkipsItsPart(int ticket, int destination, int further) {
			Start(ticket, destination);
			_panel[205] = 1;
			Frame(100);
			Frame(2100);
			Assert.Equal((-10000, further), (_sound[0], _sound[7]));
		}
		[Fact]
		public void InitializeClearsOneManAndSounds() {
			Start(5, 6);
			_p.Program.Initialize(0);
			_panel[205] = 1;
			Frame(100);
			Assert.Equal(-10000, _sound[6]);
			// Panel 225 is set only after the 205 input, and every slot is still expected to stay
			// stopped.
			_panel[225] = 1;
			Frame(200);
			Frame(5000);
			Assert.All(_sound, s => Assert.Equal(-10000, s));
		}
	}
}
