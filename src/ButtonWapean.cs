/*
 * Calls FireGun every frame the button is held. For the M113 it holds AllowFireGun true while
 * pressed and sets it false otherwise, so firing stops on release.
 */
using UnityEngine.UI;
using UnityEngine;

public class ButtonWapean : Button
{
    public bool LanchScriptPlayer;
    public Player PlayerScript;
    public bool LanchScriptPlayerM113;
    public Modaraha_Player Player_M113;
    void Update()
    {
        if (IsPressed())
        {
            if (LanchScriptPlayer)
            {
                PlayerScript.FireGun();
               
            }
            if (LanchScriptPlayerM113)
            {
                Player_M113.FireGunM113.AllowFireGun = true;
            }
        }
        else if (LanchScriptPlayerM113)
        {
            Player_M113.FireGunM113.AllowFireGun = false;

        }


    }
}
