using UnityEngine;

// dotnet run --project play -- [SCENE] [--editor] [--prefs FILE], then one command a line.
int scene = 0;
string prefs = null;
for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--editor") Application.platform = RuntimePlatform.WindowsEditor;
	else if (args[i] == "--prefs") prefs = args[++i];
	else scene = int.Parse(args[i]);
}
Commands.Start(scene, prefs);
string line;
while ((line = Console.ReadLine()) != null && Commands.Execute(line)) { }
