/*
 * Builds fresh default save data: Init creates a GameData with one DinosaurDetails entry per
 * lock-status slot, fills each entry from the static tables, and resets level unlocks and coins.
 */
using UnityEngine;

public class PlayerProgress
{
		public static GameData gameData;

		/// <summary>
		/// Init reads the columns as health, strength, power and speed, in that order; rows line up
		/// index for index with dinoLockStatus.
		/// </summary>
		public static int[,] dinoProperties = new int[,] {
			{ 1, 3, 2, 4 },// t rex
			{ 2, 2, 3, 4 },// raptor
			{ 3, 3, 3, 4 },// velociraptor
			{ 1, 3, 2, 4 },// Iguanadon
			{ 1, 4, 3, 4 },// Pterodactyl
			{ 1, 4, 4, 5 },// Scorpians
			{ 1, 4, 3, 5 },// T rex 2  
			{ 1, 5, 4, 4 },// Godzilla
			{ 1, 5, 4, 5 },// Gorrila
			{ 1, 5, 4, 6 }// Dragon
		};
		/// <summary>
		/// Copied into unlockStatus, so only the first dinosaur starts with 1.
		/// </summary>
		public static int[] dinoLockStatus = new int[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

	
		public static void Init ()
		{
			gameData = new GameData ();
			// The length comes from dinoLockStatus, so dinoProperties needs at least as many rows
			// or the loop throws.
			gameData.allDinoDetails = new DinosaurDetails[dinoLockStatus.Length];



			for (int eachElement=0; eachElement<dinoLockStatus.Length; eachElement++) {
				gameData.allDinoDetails[eachElement].unlockStatus = dinoLockStatus [eachElement];
				// For index 1 the row {2,2,3,4} gives health 2, strength 2, power 3 and speed 4.
				gameData.allDinoDetails[eachElement].health = dinoProperties [eachElement, 0];
				gameData.allDinoDetails[eachElement].strength = dinoProperties [eachElement, 1];
				gameData.allDinoDetails[eachElement].power = dinoProperties [eachElement, 2];
				gameData.allDinoDetails[eachElement].speed = dinoProperties [eachElement, 3];
			}
			gameData.forestUnlockedLevels = 1;
			gameData.cityUnlockedLevels = 1;
			gameData.coins = 0;
			
			
			
		}
}
