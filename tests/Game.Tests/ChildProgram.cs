using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The second process of the save tests: `dotnet Game.Tests.dll play|read` loads the configs and logs in as the
    /// game does, then, through the handlers, spends gold, earns gems and hires an idol (play), and prints what the save holds; `user` prints the save's player;
    /// `table NAME [TEXT]` writes the saved table NAME (when TEXT is given) and prints it, with the save's own key.
    /// </summary>
    public static class ChildProgram
    {
        public static int Main(string[] args)
        {
            if (args[0] == "user")
            {
                // The player of the save, read without logging in.
                var users = DataHandler<UserBaseDataHandler>.Instance;
                users.ReloadUserData();
                Console.WriteLine("player " + users.dataRoot.userId + " " + users.dataRoot.registerTime + " " + users.dataRoot.lastLoginTime);
                return 0;
            }
            if (args[0] == "table")
            {
                // The save's key is its player's: reading the player sets it.
                DataHandler<UserBaseDataHandler>.Instance.ReloadUserData();
                if (args.Length > 2)
                {
                    Singleton<DatabaseManager>.Instance.setValue(args[1], args[2], "");
                }
                Console.WriteLine("table " + Singleton<DatabaseManager>.Instance.getValue(args[1], ""));
                return 0;
            }
            GameData.LoadConfigsAndLogin();
            var resources = DataHandler<ResourceDataHandler>.Instance;
            var idols = DataHandler<IdolDataHandler>.Instance;
            ResourceData gold = resources.getCacheData(1), gem = resources.getCacheData(2);
            if (args[0] == "play")
            {
                gold.reloadCount(gold.count - 120);
                gem.reloadCount(gem.count + 5);
                resources.SaveCacheData();
                idols.dataRoot.dataList.First(x => x.status == 1).hire();
                idols.SaveCacheData();
            }
            Console.WriteLine("user " + DataHandler<UserBaseDataHandler>.Instance.dataRoot.userId);
            Console.WriteLine("gold " + gold.count + " gem " + gem.count);
            Console.WriteLine("hired " + string.Join(",", idols.dataRoot.dataList.Where(x => x.status != 1).Select(x => x.config.id)));
            return 0;
        }
    }

    public static class GameData
    {
        /// <summary>The loading screen's config and login steps, without the screen.</summary>
        public static void LoadConfigsAndLogin()
        {
            var modules = ConfigHandler<ModuleManager>.Instance;
            modules.LoadConfig();
            foreach (var config in modules.moduleConfigs.Values)
            {
                config.LoadConfig();
            }
            DataHandler<UserBaseDataHandler>.Instance.loginStart();
            modules.ReloadGameData();
        }
    }
}
