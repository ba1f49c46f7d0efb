/// <summary>
/// Groups two LH2 values, LW and HW, giving four bytes in one value type.
/// </summary>
public struct LH4
{
	public LH2 LW;
    public LH2 HW;
}
