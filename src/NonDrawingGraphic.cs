using UnityEngine.UI;

/// <summary>
/// A Graphic that doesn't get drawn by a Canvas, but still gets used for raycasts
/// </summary>
public class NonDrawingGraphic : UnityEngine.UI.Graphic
{
    public override void SetMaterialDirty() { }
    public override void SetVerticesDirty() { }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // Emits an empty mesh so the graphic draws nothing yet still takes raycasts.
        vh.Clear();
    }
}
