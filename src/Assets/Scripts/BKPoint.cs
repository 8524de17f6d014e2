/// <summary>
/// Holds a changeable pair of integer grid coordinates plus a load counter that saturates.
/// GetStoryXpos and GetStoryYpos return each coordinate minus one, so (1,1) gives (0,0).
/// IncrementLoadCount caps the counter at 4. IsCheckLoadAni is therefore true for counts 0 to 3 and
/// false after the fourth increment, until init or InitCheckLoadCount sets it back to 0.
/// </summary>
public class BKPoint
{
	public int m_nXpos = 0;
	public int m_nYpos = 0;
	public int m_nCheckLoadCount = 0;
	
	public BKPoint(int nXpos = 0, int nYpos = 0)
	{
		init(nXpos, nYpos);
	}
	
	public void init(int nXpos = 0, int nYpos = 0)
	{
		m_nXpos = nXpos;
		m_nYpos = nYpos;
		m_nCheckLoadCount = 0;
	}
	
	public void SetXpos(int nXpos)
	{
		m_nXpos = nXpos;
	}
	
	public void SetYpos(int nYpos)
	{
		m_nYpos = nYpos;
	}
	
	public void Increment()
	{
		m_nXpos += 1;
		m_nYpos += 1;
	}
	
	public int GetXpos()
	{
		return m_nXpos;
	}
	
	public int GetYpos()
	{
		return m_nYpos;
	}
	
	public int GetStoryXpos()
	{
		return m_nXpos-1;
	}
	
	public int GetStoryYpos()
	{
		return m_nYpos-1;
	}
	
	public void SetCheckLoadCount(int nCount)
	{
		m_nCheckLoadCount = nCount;
	}
	
	public bool IsCheckLoadAni()
	{
		if(m_nCheckLoadCount  > 3)
		{
			return false;
		}
		return true;
	}
	
	public int IncrementLoadCount()
	{
		m_nCheckLoadCount++;
		if(m_nCheckLoadCount  > 3)
		{
			m_nCheckLoadCount = 4;
		}
		return m_nCheckLoadCount;
	}
	
	public void InitCheckLoadCount()
	{
		m_nCheckLoadCount = 0;
	}
	
	public int GetLoadCount()
	{
		return m_nCheckLoadCount;
	}
}
