using System.Threading;

public class CriticalSection
{
	public CriticalSection () {}
	
	public void Enter() 
	{
		Monitor.Enter(this);		// this를 Lock Monitor의 대상으로 한다
	}
	
	public void Leave()
	{
		Monitor.Exit(this);		// this를 Unlock Monitor의 대상으로 한다
	}
}
