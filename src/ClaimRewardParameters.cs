/// <summary>
/// Carries a reward multiplier; Default and this constructor both use 1.
/// </summary>
public struct ClaimRewardParameters
{
	// 倍数
	public double multiple { get; private set; }



	// 默认
	public static ClaimRewardParameters Default = new ClaimRewardParameters(1);




	// 构造函数
	public ClaimRewardParameters(double multiple = 1)
	{
		// Here multiple is set; default(ClaimRewardParameters) leaves it 0 instead.
		this.multiple = multiple;
	}
}
