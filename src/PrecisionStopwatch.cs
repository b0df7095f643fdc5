/*
 * Converts Stopwatch ticks to whole microseconds; at a 10 MHz frequency each tick is 0.1 µs.
 */
using System;
using System.Diagnostics;

public sealed class PrecisionStopwatch : Stopwatch
{
	private readonly double _microsecondsPerTick =
		1000000.0 / System.Diagnostics.Stopwatch.Frequency;

	public PrecisionStopwatch() { }
	public long ElapsedMicroseconds()
	{
		return (Int64)(ElapsedTicks * this._microsecondsPerTick);
	}
}
