/*
 * Supplies block colours as a gradient walked between two different random blockColor entries,
 * plus random background colours. getColor returns the current blend and then advances it. Once
 * the blend reaches one, it starts a new pair from the old end colour; peekColor reads the blend
 * without advancing it.
 */
using UnityEngine;

public class ColorManager : ManagerBase {

    // Blocks are generated with random colors
    public Color[] blockColor;
    public Color[] backColors;

    Color actualColor;
    Color nextColor;

    float lerpy;
    float deltaCol;

    int randomColFrom;
    int randomColTo;

	// Use this for initialization
	void Awake () {
        lerpy = 0;
        // One sixteenth, so sixteen getColor calls are spent on each colour pair.
        deltaCol = 0.0625f;

        getRandomColors();
	}
	
    // geter
    public void getRandomColors()
    {
        randomColFrom = Random.Range(0, blockColor.Length);
        randomColTo = randomColFrom;

        // blockColor needs at least two entries for this loop to end.
        while(randomColTo == randomColFrom)
        {
            randomColTo = Random.Range(0, blockColor.Length);
        }
    }

    public void getNextColor()
    {
        lerpy = 0;
        randomColFrom = randomColTo;

        while (randomColTo == randomColFrom)
        {
            randomColTo = Random.Range(0, blockColor.Length);
        }
    }

    public Color peekColor()
    {
        return Color.Lerp(blockColor[randomColFrom], blockColor[randomColTo], lerpy);
    }

    // getter
    public Color getColor()
    {
        if(lerpy == 1)
        {
            getNextColor();
        }

        Color c = Color.Lerp(blockColor[randomColFrom], blockColor[randomColTo], lerpy);

        lerpy += deltaCol;
        return c;
    }

    public Color getBackColor()
    {
        return backColors[Random.Range(0, backColors.Length)];
    }
}
