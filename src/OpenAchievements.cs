/*
 * Shows the game services achievements, but signs in first when needed.
 */
using UnityEngine;
using TaldeDex;


public class OpenAchievements : MonoBehaviour
{
    public void Open()
    {
        IGameServices gameServices = Services.GetInstance().GetGameServices();
        
        // A click while signed out only starts sign-in, so the achievements appear on a later
        // click.
        if(!gameServices.IsSignedIn())
        {
            gameServices.SignIn();
        }
        else
        {
            gameServices.ShowAchievements();
        }
    }
}
