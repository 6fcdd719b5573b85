// The host's part for the game's start: builds the first scene as Unity would load it and plays
// frames of 0.02 s until the splash has loaded the main menu.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
var splash = new GameObject("Splash").AddComponent<Splash>();
splash.loader = splash.gameObject.AddComponent<bl_SceneLoader>();

for (int frame = 0; frame < 1000 && SceneManager.GetActiveScene().name != "MainMenu"; frame++)
    Host.Frame(0.02f);

Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
Console.WriteLine("Game time: " + Time.time.ToString("0.00") + " s");
Console.WriteLine("LoadingScreen kept: " + (GameObject.Find("LoadingScreen") != null));
