// Start: does the engine's part for the menu room, the app's first scene. It builds the menu's
// objects with the project's own scripts, calls the handler named on the command line as the
// button's gaze trigger would (Openlevel when none is named), runs about four seconds of frames
// and prints what followed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

string handler = args.Length > 0 ? args[0] : "Openlevel";

GameObject menu = new GameObject("menu");
menu.AddComponent<AudioSource>();
main_load_lvl loader = menu.AddComponent<main_load_lvl>();
loader.pointer_rotating = new GameObject("Gaze Pointer Cursor Rotate");
loader.pointer_rotating.AddComponent<Renderer>();
loader.pointer_static = new GameObject("Gaze Pointer Cursor");
loader.pointer_static.AddComponent<Renderer>();
GameObject exit_button = new GameObject("exit_button");
exit_button.AddComponent<Renderer>();
quit_app quitter = exit_button.AddComponent<quit_app>();

bool quit = false;
Application.quitting += () => quit = true;
Player.Frame(0.02f);

MonoBehaviour target = typeof(main_load_lvl).GetMethod(handler) != null ? loader : quitter;
if (target.GetType().GetMethod(handler, Type.EmptyTypes) == null)
{
    Console.WriteLine($"no handler named {handler} on main_load_lvl or quit_app");
    return 1;
}
target.GetType().GetMethod(handler, Type.EmptyTypes).Invoke(target, null);

for (int frame = 0; frame < 200 && !quit && SceneManager.GetActiveScene().name == null; frame++) Player.Frame(0.02f);

if (quit) Console.WriteLine("the app quit");
else if (SceneManager.GetActiveScene().name != null) Console.WriteLine($"loaded scene: {SceneManager.GetActiveScene().name}");
else Console.WriteLine("nothing loaded");
return 0;
