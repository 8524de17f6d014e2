/*
 * Measures elapsed wall-clock milliseconds from a start tick and divides them by an interval to
 * get frame numbers. Pause freezes the elapsed value in haltTime, and Unpause moves the start tick
 * forward by the paused span, so GetTime and getInterval resume where they stopped. isNextFrame
 * reports each new frame once by remembering it in lastCheckFrame, which Reset and resetTimer
 * clear. The static getFrame and getFrameLoop map the global clock or a given timer onto a range.
 */
using System;

public class BKTimer
{
	private long initTime;
	
    public int haltTime;
	public int interval = 0;
	
	private bool halt;
	private int lastCheckFrame = 0;
	
	public BKTimer( int i = 0 )
	{
		initTime = BKTimer.getTick();
		
		// A zero or negative interval becomes 1, so getFrame and getLeft never divide by zero.
		if( i <= 0 )
		{
			i = 1;
		}
		interval = i;
	}
	
	public void resetTimer(int i = 0)
	{
		initTime = BKTimer.getTick();

		if( i <= 0 )
		{
			i = 1;
		}

        interval = i;
		halt = false;
		lastCheckFrame = 0;
	}
	
	public void Pause()
	{
		if (!halt)
		{
            haltTime = (int)(BKTimer.getTick() - initTime);
			halt = true;
		}
	}

    public void Unpause()
    {
        if (halt)
        {
			halt = false;
            initTime = BKTimer.getTick() - haltTime;
        }
    }

    public int GetTime()
    {
		if (halt)
		{
            return haltTime;
		}
        return (int)(BKTimer.getTick() - initTime);
    }

    public void Reset()
    {
        initTime = BKTimer.getTick();
        halt = false;
		lastCheckFrame = 0;
    }

	public int getFrame()
	{
		return this.getInterval() / interval;
	}
	
	
	public static long getTick()
	{		
		// DateTime ticks are 100 ns each, so dividing by 10000 gives milliseconds.
		return DateTime.Now.Ticks / 10000;
	}
	
	public void setFrame(int f)
	{
		if(f < 0)
		{
			f = 0;
		}
		
		initTime = BKTimer.getTick() - interval * f;
	}
		
	public void setDelay(int d)
	{
		initTime = getTick() - getInterval() * d / this.interval;
		
		if(d <= 0)
		{
			d = 1;
		}
		
		interval = d;
	}
	
	private int getLeft()
	{
		return interval - getInterval() % interval;
	}
		
	public bool isNextFrame()
	{
		int frame = this.getFrame();
		if( frame > this.lastCheckFrame)
		{
			this.lastCheckFrame = frame;
			return true;
		}
		return false;
	}
	
	public int getInterval()
	{
		if( halt )
		{
			return haltTime;
		}
		return (int)(BKTimer.getTick() - initTime);
	}
	
	
	
	public static int getFrame(int min, int max, int delay)
	{
		return getFrame(min, max, delay, null);
	}
	
	public static int getFrame(int min, int max, int delay, BKTimer timer)
	{
		if( timer == null)
		{
			return (int)(getTick() / delay % (max - min + 1) + min);
		}else
		{
			return timer.getInterval() / delay % (max - min + 1) + min;
		}
	}
	
	public static int getFrameLoop(int min, int max, int delay)
	{
		return getFrameLoop(min, max, delay, null);
	}
	
	public static int getFrameLoop(int min, int max, int delay, BKTimer timer)
	{
		if(timer == null)
		{
			// Counts through 2*(max-min) steps and folds the upper half back down, which gives a
			// back-and-forth sequence; max must exceed min because that step count is the divisor.
			// For example, min 0, max 3 and delay 100 at 450 ms give 4 % 6 = 4, which exceeds 3,
			// so the result is 3-4+3 = 2.
			min = (int)(getTick() / delay % ((max-min) << 1)) + min;
		}else
		{
			min = (timer.getInterval() / delay % ((max-min) << 1)) + min;
		}

		if( min > max)
		{
			return max-min+max;
		}
		
		return min;
	}
	
	
	public int getDelay()
	{
		return interval;
	}
	
	public BKTimer getTimer()
	{
		BKTimer instance = new BKTimer(this.interval)
		{
			initTime = this.initTime,
			haltTime = this.haltTime,
			halt = this.halt,
			lastCheckFrame = this.lastCheckFrame
		};
		
		return instance;
	}
	
	/** 타이머가 일시정지되였는지 확인합니다 */
	public bool IsPaused()
	{
		return halt;
	}	
}
