using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The second process of the save tests: `dotnet Game.Tests.dll play|read` loads the configs and logs in as the
    /// game does, then, through the handlers, spends gold, earns gems and hires an idol (play), and prints what the save holds; `user` prints the save's player.
    /// `get MODULE...` prints each saved table as a line "table MODULE JSON"; `set` reads such lines from standard input
    /// and saves each table.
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
                Console.WriteLine("player " + users.dataRoot.userId + " " + users.dataRoot.registerTime + " " + users.dataRoot.lastLoginTime + " " + users.dataRoot.showName);
                return 0;
            }
            GameData.LoadConfigsAndLogin();
            var tables = ConfigHandler<ModuleManager>.Instance.moduleDatas;
            if (args[0] == "get")
            {
                foreach (string module in args.Skip(1))
                {
                    tables[module].SaveCacheData();
                    Console.WriteLine("table " + module + " " + tables[module].GetType().GetMethod("GetUserDataTable").Invoke(tables[module], null));
                }
                return 0;
            }
            if (args[0] == "set")
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] table = line.Split(' ', 2);
                    tables[table[0]].GetType().GetMethod("SetUserDataTable").Invoke(tables[table[0]], new object[] { table[1] });
                }
                return 0;
            }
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
