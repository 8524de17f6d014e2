/// <summary>
/// Serializable player record; Receive reads RID, RP, LC, then Name from csNetwork in that order,
/// leaving other fields unchanged.
/// </summary>
[System.Serializable]
public class player
{
	public int		RID;
	public string	Name;
	public int		RP;
	public int		LC;
	public int		Victory;
	public int		Purchased;
	public int		UsedStar;
	public int		Win;
	public int		Lose;
	public string	UUID;

	public player()
	{
	}

	public void Receive(csNetwork nt)
	{
		RID = nt.ReadInt();
		RP = nt.ReadInt();
		LC = nt.ReadInt();
		Name = nt.ReadString(0);
	}
}
