/// <summary>
/// Effect particle that also records the grid index it plays for.
/// </summary>
public class EffBomb : EffectParticle
{
	public int idx;

	public EffBomb (int idx, string str) : base(str) {
		this.idx = idx;
	}
}
