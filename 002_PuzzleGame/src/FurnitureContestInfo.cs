/// <summary>
/// Holds small furniture contest records: a rate kind with a multiplier, a mapping from a parameter
/// type to a rate kind, and a crown kind with its score border. Rates arrive as integers divided by
/// 100, so rate 150 with parameter 20 scores 30. Casting ints to the enums is unchecked, so unknown
/// numbers keep their raw value.
/// </summary>
public class FurnitureRateInfo
{
	private static readonly float sc_fRateFactor = 100f;

	public eFurnitureContestRate RateKind_ { get; private set; }
	public float RateValue_ { get; private set; }

	/// <summary>
	/// Kind None with rate 0, so GetScore returns 0 for any parameter.
	/// </summary>
	public FurnitureRateInfo()
	{
		RateKind_ = eFurnitureContestRate.None;
		RateValue_ = 0f;
	}

	public FurnitureRateInfo(int iRateKind, int iRateValue)
	{
		RateKind_ = (eFurnitureContestRate)iRateKind;
		RateValue_ = iRateValue / sc_fRateFactor;
	}

	public float GetScore(int iParamValue)
	{
		return iParamValue * RateValue_;
	}
}

public class FurnitureParamRate
{
	public int ParamType_ { get; private set; }
	public eFurnitureContestRate RateKind_ { get; private set; }

	public FurnitureParamRate(int iParamType, int iRateKind)
	{
		ParamType_ = iParamType;
		RateKind_ = (eFurnitureContestRate)iRateKind;
	}
}

public class FurnitureContestCrown
{
	public eFurnitureScoreCrown CrownKind_ { get; private set; }
	public int Border_ { get; private set; }

	public FurnitureContestCrown(int iCrownKind, int iBorder)
	{
		CrownKind_ = (eFurnitureScoreCrown)iCrownKind;
		Border_ = iBorder;
	}
}
