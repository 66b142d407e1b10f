/*
 * Checks the start screen: MoreCars deletes the saved PlayerPrefs keys, and Play loads the
 * FreeRoam level with $10000.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartScreenTests : GameTest
    {
        [Fact]
        public void PlayLoadsFreeRoamAndMoreCarsDeletesTheSavedKeys()
        {
            PlayerPrefs.SetInt("OwnHouse1", 1);
            Assert.Contains("buttons: PlayButton MoreCars", Host.Screen());
            Play("tap MoreCars");
            // The OwnHouse1 key set beforehand is gone after the tap.
            Assert.False(PlayerPrefs.HasKey("OwnHouse1"));

            string screen = Play("tap PlayButton");
            Assert.Contains("level FreeRoam", screen);
            Assert.Contains("text CoinsText: $10000", screen);
        }
    }
}
