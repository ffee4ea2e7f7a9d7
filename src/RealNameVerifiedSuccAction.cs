/// <summary>
/// Real-name verification succeeded; whether the player is an adult.
/// </summary>
public delegate void RealNameVerifiedSuccAction(bool isAdult);
