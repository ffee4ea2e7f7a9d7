/*
 * Base account login flow that subclasses extend through the virtual start, stop, update,
 * guestLogin, switchAccount and bindAccount methods. start resets state and registers update with
 * TimerManager. guestLogin arms a timeout that reports loginFailed(-1). Each outcome method
 * removes that timeout first, logs the outcome and raises its matching event.
 */
using System;

public class AccountObject
{
	public AccountStatus status { get; protected set; }

	public bool isLogin { get; protected set; }

	public string token { get; protected set; }

	public virtual bool isGuest
	{
		get
		{
			return false;
		}
	}

	public event OnLoginSuccessAction loginSuccessEvent;

	public event OnLoginFailed loginFailedEvent;

	public event Action alreadyBindEvent;

	public event Action loginCancelEvent;

	/// <summary>
	/// Clears token, login flag and status, then registers update with the shared TimerManager;
	/// stop removes it again.
	/// </summary>
	public virtual void start()
	{
		token = string.Empty;
		isLogin = false;
		status = AccountStatus.None;
		SingletonData<TimerManager>.Instance.AddUpdate(update);
	}

	public virtual void stop()
	{
		SingletonData<TimerManager>.Instance.Remove(update);
		SingletonData<TimerManager>.Instance.Remove(timeout);
		status = AccountStatus.None;
	}

	/// <summary>
	/// Reached only through the timer armed in guestLogin, and reports the failure with error code
	/// -1.
	/// </summary>
	protected virtual void timeout(object param)
	{
		loginFailed(-1);
	}

	public virtual void guestLogin()
	{
		// Arms the timeout callback with TimerManager; loginSuccess, loginFailed,
		// accountAlreadyBind and loginCancel each remove it.
		SingletonData<TimerManager>.Instance.Add(30f, 1, timeout);
	}

	public virtual void switchAccount()
	{
	}

	public virtual void bindAccount()
	{
	}

	/// <summary>
	/// Empty here; subclasses override it to poll each tick while registered by start.
	/// </summary>
	protected virtual void update(object param)
	{
	}

	public void loginSuccess(string accountId, string accountName, int loginType, bool isRealNameVerified)
	{
		SingletonData<TimerManager>.Instance.Remove(timeout);
		UnityEngine.Debug.Log("loginSuccess: accountId: " + accountId + " accountName: " + accountName + " loginType: " + loginType + " isRealNameVerified: " + isRealNameVerified);
		if (this.loginSuccessEvent != null)
		{
			this.loginSuccessEvent(accountId, accountName, loginType, isRealNameVerified);
		}
	}

	public void loginFailed(int errno)
	{
		SingletonData<TimerManager>.Instance.Remove(timeout);
		UnityEngine.Debug.Log("loginFailed: " + errno);
		if (this.loginFailedEvent != null)
		{
			this.loginFailedEvent(errno);
		}
	}

	public void accountAlreadyBind()
	{
		SingletonData<TimerManager>.Instance.Remove(timeout);
		UnityEngine.Debug.Log("accountAlreadyBind");
		if (this.alreadyBindEvent != null)
		{
			this.alreadyBindEvent();
		}
	}

	public void loginCancel()
	{
		SingletonData<TimerManager>.Instance.Remove(timeout);
		UnityEngine.Debug.Log("loginCancel");
		if (this.loginCancelEvent != null)
		{
			this.loginCancelEvent();
		}
	}
}
