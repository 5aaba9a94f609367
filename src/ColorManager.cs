/*
 * Tints UI elements with colors drawn from colorArray. At start it colors the inner circle and
 * gives every tagged background a color in array order. Big-button backgrounds get random picks.
 * It then keeps rewriting the two headers with each letter colored on its own. Backgrounds and
 * big-button backgrounds are looked up by tag on every call, so the public arrays are overwritten
 * each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
    public Color[] colorArray;
    public GameObject[] backgrounds;
    public GameObject[] BBbackgrounds;
    public Image insideCircleImage;
    public Text headerTop;
    public Text headerDown;
    public Text footRate;
    public Text footOther;
    public Text footSponsor;

    // Start is called before the first frame update
    void Start()
    {
        BigRandomPress();
        ButtonBackgroundColor();
        BigButtonBackgroundColor(); 
        // The interval is picked once, between 1.5 and 2 seconds, so each run repeats at one fixed
        // rate.
        InvokeRepeating("RecolorHeadnFoot", 0.0f, Random.RandomRange(1.5f, 2.0f));
    }

    //Header nd footer recolor
    public void RecolorHeadnFoot()
    {
        headerTop.text = RandomColorString("laughing");
        headerDown.text = RandomColorString("funny sounds");     
    }

    private string RandomColorString(string cleanText)
    {
        string coloredText = string.Empty;
        foreach (var chr in cleanText)
        {
            var color = colorArray[Random.Range(0, colorArray.Length)];
            // Each character gets its own rich-text color tag with an RRGGBBAA hex value, so "ab"
            // becomes two color spans. The Text needs rich text enabled or the tags show as text.
            coloredText = coloredText + "<color=#" + ColorUtility.ToHtmlStringRGBA(color) + ">" + chr + "</color>";
        }
        return coloredText;

    }    

    public void BigButtonBackgroundColor()
    {
        int bbcolId = 0;

        BBbackgrounds = GameObject.FindGameObjectsWithTag("BigButtonBackground");
        foreach (var item in BBbackgrounds)
        {
            bbcolId = Random.RandomRange(0, colorArray.Length);
            item.GetComponent<Image>().color = colorArray[bbcolId];
        }
    }

    public void BackgroundRecolor()
    {  
        backgrounds = GameObject.FindGameObjectsWithTag("backgroundTag");
        foreach (var item in backgrounds)
        {
            int colId = Random.RandomRange(0, colorArray.Length);
            item.GetComponent<Image>().color = colorArray[colId];
        }

        // Big-button backgrounds are rerolled along with the plain backgrounds.
        BigButtonBackgroundColor();
    }

    public void ButtonBackgroundColor()
    {
        int colId = 0;
        backgrounds = GameObject.FindGameObjectsWithTag("backgroundTag");
        foreach (var item in backgrounds)
        {
            // Cycles through the colors in order: with 3 colors and 5 backgrounds, the indices go
            // 0, 1, 2, 0, 1.
            item.GetComponent<Image>().color = colorArray[colId];

            if (colId == colorArray.Length - 1)
            {
                colId = 0;
            }
            else
            {
                colId++;
            }
        }
    }

    public void BigRandomPress()
    {
        // The int overload of Random.Range excludes the maximum, so the index stays inside the
        // array.
        int insideColorSelector = Random.Range(0, colorArray.Length);
        insideCircleImage.color = colorArray[insideColorSelector];
        BigButtonBackgroundColor();
    }

}
