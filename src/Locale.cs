/*
 * Holds UI strings as mutable statics; SwapLoc overwrites the English defaults with a second
 * language set, so it must run before screens such as QuitLoc read them.
 */
using UnityEngine;

public class Locale : MonoBehaviour {
	public static void SwapLoc() {
		Diff  = "Сложность";
		D0    = "Лёгкий";
		D1    = "Средний";
		D2    = "Сложный";
		Win   = "Вы победили!";
		Lose  = "Вы проиграли";
		Y     = "ДА";
		N     = "НЕТ";
		Warn  = "Не все корабли \n  расставлены";
		AQ    = "          Вы \n действительно\n  хотите выйти?";
		CLK   = "Чтобы повернуть корабль, нажмите на него";
	}
	
	public static string
		Diff  = "Difficult", 
		D0    = "Easy", 
		D1    = "Normal", 
		D2    = "Hard", 
		Win   = "You win", 
		Lose  = "You lose!",
		Y     = "YES",
		N     = "NO",
		CLK   = "To rotate ship - click him",
		Warn  = "Not all ship \n    placed",
		AQ    = "Quit?";
}
