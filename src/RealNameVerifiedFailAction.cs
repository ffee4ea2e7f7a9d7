/// <summary>
/// Real-name verification failed or was not completed.
/// </summary>
public delegate void RealNameVerifiedFailAction();
