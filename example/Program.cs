// The Unity player's part: starts the game, then turns typed lines into taps, key presses, time and
// ad messages, answering each with the top state, its labels and the coins.
using System;
using System.Linq;
using DN;
using UnityEngine;
using UnityEngine.UI;

const float frame = 1.0f / 60.0f;
new GameObject("Main").AddComponent<Main>();
Show();
string line;
while ((line = Console.ReadLine()) != null){
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	try {
		DNGameState top = DNStateManager.GetInstance().GetCurrentState();
		switch (words[0]){
			case "open": DNStateManager.GetInstance().PushState("prefabs/states/" + words[1].ToLower()); break;
			case "tap": Target(top, words).SendMessage("OnMouseUpAsButton"); break;
			case "back": StandIn.Frame(frame, KeyCode.Escape); break;
			case "wait": for (int i = 0; i < Math.Round(float.Parse(words[1]) * 60); ++i) StandIn.Frame(frame); break;
			case "ad": GameObject.Find("AndroidCustomAPI").SendMessage("OnRewardCall", words[1]); break;
			case "call": Call(top, words); break;
			default: Console.WriteLine("unknown command: " + words[0]); continue;
		}
		Show();
	}
	catch (Exception e){
		Console.WriteLine("cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
	}
}

// The object of the named field of the top state, or the state's own backdrop.
static GameObject Target(DNGameState top, string[] words){
	if (words.Length == 1) return top.gameObject;
	object value = top.GetType().GetField(words[1])?.GetValue(top) ?? throw new ArgumentException("no field " + words[1]);
	return value as GameObject ?? ((Component)value).gameObject;
}

// Numbers fill the int parameters in order; a callback parameter gets one that tells when it runs.
static void Call(DNGameState top, string[] words){
	var method = top.GetType().GetMethod(words[1]) ?? throw new ArgumentException("no method " + words[1]);
	var numbers = words.Skip(2).Select(int.Parse).GetEnumerator();
	object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(Action)
		? (Action)(() => Console.WriteLine(p.Name + " called"))
		: (object)(numbers.MoveNext() ? numbers.Current : throw new ArgumentException("missing number"))).ToArray();
	method.Invoke(top, args);
}

static void Show(){
	DNGameState top = DNStateManager.GetInstance().GetCurrentState();
	var labels = top.GetType().GetFields().Where(f => f.FieldType == typeof(Text)).Select(f => f.Name + "=" + ((Text)f.GetValue(top)).text);
	Console.WriteLine(top.GetType().Name + ": " + string.Join(" ", labels) + " | coins " + GameData.GetInstance().GetCoins());
}
