/*
 * Star-rating widget. SetStars lights the first N buttons and stores N, and Rate sends 4 or more
 * stars to the store page and lower ratings to a prefilled feedback email.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarScript : MonoBehaviour
{
    public Sprite starOn;
    public Sprite starOff;
    public Button[] buttons;
    public int currentStars = 1;


    public void SetStars(int stars)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].image.sprite = starOff;
            if (i < stars)
            {
                buttons[i].image.sprite = starOn;
            }

        }

        currentStars = stars;
    }

    
    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void Rate()
    {
        if (currentStars >= 4)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        }else
        {
            string email = "feedback@studio.example";
            string subject = MyEscapeURL("Empire Zone: Defense War");
            string body = MyEscapeURL("Type your suggestions here...");
            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }
    }
}
