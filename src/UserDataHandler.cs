/*
 * Binds UserConfig and UserData to SimpleDataHandler under module name "user".
 */
using GameLib;

public class UserDataHandler: SimpleDataHandler<UserConfig, UserData, UserDataHandler>
{
    public override string module {
        get { return "user"; }
    }
}
