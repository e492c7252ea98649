/*
 * Converts any value to an int through Convert.ToInt32.
 */
using System;

namespace BlocklyAts {
	public static class C {
		public static int Int(object v) {
			return Convert.ToInt32(v);
		}
	}
}
