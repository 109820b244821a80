// Stand-in for NGUI's UISprite, written from the game's calls (GraphLineLerp, YGraphLineLerp):
// a component the game only finds and enables or disables. Not the library's code.
using UnityEngine;

public class UISprite : Behaviour
{
}
