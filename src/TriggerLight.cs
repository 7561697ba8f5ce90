/*
 * Runs a red, yellow, green light cycle on three sprites, with the active light at full colour and
 * the others at half, then fires the trigger.
 */
using UnityEngine;
using System.Collections;

public class TriggerLight : TriggerBase
{
    public float redTime;
    public float yellowTime;
    public float greenTime;

    public SpriteRenderer redSprite;
    public SpriteRenderer yellowSprite;
    public SpriteRenderer greenSprite;

    public override void InitTrigger()
    {
        StartCoroutine(Light());
    }

    public IEnumerator Light()
    {
        yield return null;

        redSprite.color = Color.red;
        yellowSprite.color = new Color(0.5f,0.5f,0);
        greenSprite.color = new Color(0,0.5f,0);

        // Example: redTime 2, yellowTime 1 and greenTime 3 fire the trigger about one frame plus 6
        // seconds after InitTrigger.
        yield return new WaitForSeconds(redTime);

        redSprite.color = new Color(0.5f, 0f, 0f);
        yellowSprite.color = Color.yellow;

        yield return new WaitForSeconds(yellowTime);

        yellowSprite.color = new Color(0.5f, 0.5f, 0f);
        greenSprite.color = Color.green;

        yield return new WaitForSeconds(greenTime);

        OnTrigger();
    }
}
