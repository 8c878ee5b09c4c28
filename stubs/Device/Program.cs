// Stand-in for the phone (not part of the app): the host's part and no more. It creates the app's
// MainApplication (Application.Context set first), calls OnCreate, points the deploy that the site maps to
// at the server address with the core's own WebServicesConfig (and routes all the app's HTTP through it),
// starts the launcher activity, then reads commands from standard input and prints what the screen shows
// after each one.
//
//   dotnet run --project stubs/Device -- --server http://127.0.0.1:5080 [--site PorterDev] [--data DIR] [--uploads DIR]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.Runtime;
using PorterTracking.Android;
using PorterTracking.Core;

namespace Device
{
    public static class Program
    {
        const string Help =
@"commands (views by their id names):
  show                      print the screen
  tap ID                    tap a view            type ID TEXT    type into a field
  enter ID                  keyboard Done/search  row N [LIST]    press list row N
  tapin N ID [LIST]         tap view ID in row N  typein N ID TEXT  type into a field of row N
  button TEXT               press a dialog button or item (text, or positive/negative/neutral)
  picker N [N ...]          set the open date or time picker
  sign ID X Y X Y ...       draw one stroke on a signature pad
  menu                      list the options menu  select ID|TITLE  pick a menu item
  tab N                     select tab N           up              the toolbar's up arrow
  back                      the back key           snackbar        press the snackbar's action
  answer [VALUE]            answer the pending system screen (allow/deny, a scanned code, a ringtone uri, silent for none); none cancels
  push KEY=VALUE ...        deliver a push message token TEXT     a new push token
  boot                      send the boot broadcast notification N  tap notification N
  online on|off             connect or cut the network
  wait MS                   let time pass          waitfor TEXT    wait until the screen shows TEXT
  quit";

        public static int Main(string[] args)
        {
            var settings = new Dictionary<string, string>
            {
                ["site"] = "PorterDev",
                ["data"] = Path.Combine(Path.GetTempPath(), "porter-device"),
            };
            for (int i = 0; i + 1 < args.Length; i += 2)
                settings[args[i].TrimStart('-')] = args[i + 1];
            if (!settings.ContainsKey("server"))
            {
                Console.Error.WriteLine("usage: Device --server URL [--site SITE] [--data DIR] [--uploads DIR]");
                return 2;
            }

            Host.DataFolder = settings["data"];
            Host.UploadFolder = settings.GetValueOrDefault("uploads", Path.Combine(settings["data"], "uploads"));
            if (settings["site"].Length > 0)   // --site "": no device management; the app asks for its site
                Host.Restrictions["ACTIVE_SITE"] = settings["site"];
            // Every HTTP request of the app goes through the server address (as a proxy), so a client built for
            // any deploy, after a site change too, reaches it and never the host the code names.
            HttpClient.DefaultProxy = new WebProxy(settings["server"]);
            Host.Attach(new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer));
            Host.CreateApplication();
            // The site's deploy, as OnCreate applied it, is the one the app's client is built for.
            WebServicesConfig.Instance.SetServerDicValueForKey(AppConfig.CurrentDeploy, settings["server"]);
            Host.StartLauncher();
            Show();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line == "quit") break;
                Console.WriteLine("> " + line);
                try
                {
                    if (Do(line)) Show();
                }
                catch (Exception e)
                {
                    Console.WriteLine("!! " + (e.InnerException ?? e).Message);
                }
            }
            return 0;
        }

        static bool Do(string line)
        {
            var w = line.Split(' ', 2);
            string rest = w.Length > 1 ? w[1] : "";
            string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w[0])
            {
                case "show": break;
                case "help": Console.WriteLine(Help); return false;
                case "tap": Host.Tap(a[0]); break;
                case "type": Host.Type(a[0], rest.Length > a[0].Length ? rest.Substring(a[0].Length + 1) : ""); break;
                case "enter": Host.Enter(a[0]); break;
                case "row": Host.PressRow(int.Parse(a[0]), a.ElementAtOrDefault(1)); break;
                case "tapin": Host.Tap(Host.Find(a[1], Host.Row(int.Parse(a[0]), a.ElementAtOrDefault(2)))); break;
                case "typein": Host.Type(Host.Find(a[1], Host.Row(int.Parse(a[0]))), string.Join(" ", a.Skip(2))); break;
                case "button": Host.PressButton(rest); break;
                case "picker": Host.SetPicker(a.Select(int.Parse).ToArray()); break;
                case "sign": Host.Sign(a[0], a.Skip(1).Select(float.Parse).ToArray()); break;
                case "menu": Console.WriteLine("menu: " + string.Join(" | ", Host.Menu())); return false;
                case "select": Host.SelectMenu(rest); break;
                case "tab": Host.SelectTab(int.Parse(a[0])); break;
                case "up": Host.Up(); break;
                case "back": Host.Back(); break;
                case "snackbar": Host.PressSnackbarAction(); break;
                case "answer": Host.Answer(a.Length > 0 ? rest : null); break;
                case "push": Host.Push(a.Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.ElementAtOrDefault(1) ?? "")); break;
                case "token": Host.NewToken(rest); break;
                case "boot": Host.Broadcast(new Intent(Intent.ActionBootCompleted)); break;
                case "notification": Host.TapNotification(int.Parse(a[0])); break;
                case "online": Host.Online = a[0] == "on"; break;
                case "wait": Host.Idle(int.Parse(a[0])); break;
                case "waitfor":
                    if (!Host.WaitFor(() => Host.Describe().Contains(rest), 30000))
                        Console.WriteLine("!! the screen did not show: " + rest);
                    break;
                default: Console.WriteLine("!! unknown command (help lists them)"); return false;
            }
            return true;
        }

        static void Show()
        {
            Host.Idle();
            // as a person would, the device lets the app's open calls to the server be answered (a few seconds at most)
            if (Host.Run(() => DataManager.Instance.mSynch.HasActiveCalls()))
            {
                Host.WaitFor(() => !DataManager.Instance.mSynch.HasActiveCalls(), 5000);
                Host.Idle();
            }
            Console.Write(Host.Describe());
            foreach (var e in Host.TakeEvents())
                Console.WriteLine("* " + e);
            Console.WriteLine();
        }
    }
}
