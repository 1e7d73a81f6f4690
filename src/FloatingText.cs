/*
 * Pooled score popup. Show colours the text and its Outline by shot quality, moves the popup, sets
 * the string and fires the Animator's Show trigger. PlaceInPool hands the object back to
 * FloatingTextPool for reuse.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour
{
    public FloatingTextColorContainer colorsText;
    public RectTransform rectTrans;
    public Animator anim;
    public Text text;

    public void Show(Vector3 pos, string inputString, TypeShot typeShot) {
        //нужно задать новый цвет текста попадания в зависимости от типа попадания(нормальный, хороший, идеальный)
        switch (typeShot) {
            // A TypeShot outside these three cases keeps the colours from this pooled object's
            // previous use. The Outline has to sit on the same GameObject as text, since
            // GetComponent looks only there.
            case TypeShot.Normal:
                {
                    text.color = colorsText.UsualTextColor;
                    text.GetComponent<Outline>().effectColor = colorsText.UsualOutlineColor;
                    break;
                }
            case TypeShot.Medium:
                {
                    text.color = colorsText.MidScoreTextColor;
                    text.GetComponent<Outline>().effectColor = colorsText.MidScoreOutlineColor;
                    break;
                }
            case TypeShot.High:
                {
                    text.color = colorsText.MaxScoreTextColor;
                    text.GetComponent<Outline>().effectColor = colorsText.MaxScoreOutlineColor;
                    break;
                }
        }

        rectTrans.position = pos;
        text.text = inputString;
        anim.SetTrigger ("Show");
    }

    public void PlaceInPool() {
        FloatingTextPool.Instance.PlaceInEndPool (gameObject);
    }
}
