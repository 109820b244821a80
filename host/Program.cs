using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Starts the game at the main menu and plays it from standard input, one action a line,
    /// printing each on-screen text that changed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Engine.Log = Console.Error;
            Session session = new Session();
            foreach (string line in session.Changes()) Console.WriteLine(line);
            string action;
            while ((action = Console.ReadLine()) != null)
            {
                try
                {
                    foreach (string line in session.Do(action)) Console.WriteLine(line);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }
    }
}
