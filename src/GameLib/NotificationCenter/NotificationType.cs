namespace GameLib.NotificationCenter
{
	/// <summary>
	/// Kinds of notification. Named only in using-aliases (EducationNode*); no member is used.
	/// </summary>
	public enum NotificationType
	{
	}
}
