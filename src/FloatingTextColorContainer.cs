using UnityEngine;

/// <summary>
/// Colour sets for hit labels, one text and outline pair per TypeShot grade, used by FloatingText.
/// </summary>
public class FloatingTextColorContainer : MonoBehaviour
{
    //цвета для обычного попадания
    [Header("Цвета текста при обычном поподании в мишень")]
    public Color UsualTextColor;
    public Color UsualOutlineColor;
    //цвета для хорошего попадания
    [Header("Цвета при хорошем попадании в цель")]
    public Color MidScoreTextColor;
    public Color MidScoreOutlineColor;
    //цвета для идеального попадания
    [Header("Цвета текста при сверх точном попадании в цель")]
    public Color MaxScoreTextColor;
    public Color MaxScoreOutlineColor;
}
