/*
 * Sizes and positions a UI RectTransform as a percentage of a reference rect, on each axis
 * independently. Resize handles height and then width, each only when its stretch box is ticked.
 * It sets that axis of sizeDelta from the reference size and, when an alignment is chosen, moves
 * the anchor and pivot to that edge or the centre and offsets by a percentage margin. Awake
 * resizes once, and Update repeats it in the editor outside play mode or whenever resizeOnUpdate
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class StretchProportional : MonoBehaviour
{
    public bool resizeOnUpdate;
    public RectTransform relativeObject;
    public bool verticalStretchActive;
    [Range(0F, 200F)]
    public float verticalStretch;
    /// <summary>
    /// Top is the first member of this enum, so a new component aligns to the top unless changed;
    /// Left is the horizontal default.
    /// </summary>
    public VerticalAligmetnType verticalAligment;
    /// <summary>
    /// Percent of the reference height, from -100 to 100, used as the y offset.
    /// </summary>
    [Range(-100F, 100F)]
    public float verticalMargin;

    public bool horizontalStretchActive;
    [Range(0F, 200F)]
    public float horizontalStretch;
    public HorizontalAligmetnType horizontalAligment;
    [Range(-100F, 100F)]
    public float horizontalMargin;


    void Awake()
    {
        Resize();
    }

    void Update()
    {
        if (!Application.isPlaying && Application.isEditor || resizeOnUpdate)
        {
            Resize();
        }
    }

    /// <summary>
    /// The reference width comes from relativeObject, else from the parent, else it is 0 at the
    /// root. The cast needs a RectTransform parent.
    /// </summary>
    public float GetRelativeWidth()
    {
        if (relativeObject != null)
        {
            return relativeObject.rect.width;
        }
        if (transform.parent == null)
        {
            return 0f;
        }

        return ((RectTransform)transform.parent).rect.width;
    }

    public float GetRelativeHeight()
    {
        if (relativeObject != null)
        {
            return relativeObject.rect.height;
        }
        if (transform.parent == null)
        {
            return 0f;
        }

        return ((RectTransform)transform.parent).rect.height;
    }

    /// <summary>
    /// Always 0, so Left and Right keep the computed margin.
    /// </summary>
    public float GetLateralMargin()
    {
        return 0f;
    }

    public void Resize()
    {
        // Alignment and margin are applied only inside the stretch branch, so an axis with stretch
        // off is left entirely alone.
        if (verticalStretchActive)
        {
            float relativeHeight = GetRelativeHeight();
            // Only y changes and the width is kept; a 1920-high parent at 50 gives 960.
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.transform.GetComponent<RectTransform>().sizeDelta.x, relativeHeight * verticalStretch / 100f);

            Vector2 anchorMin = this.transform.GetComponent<RectTransform>().anchorMin;
            Vector2 pivot = transform.GetComponent<RectTransform>().pivot;
            switch (verticalAligment)
            {
                case VerticalAligmetnType.Top:
                    anchorMin.y = 1f;
                    pivot.y = 1f;
                    break;
                case VerticalAligmetnType.Center:
                    anchorMin.y = 0.5f;
                    pivot.y = 0.5f;
                    break;
                case VerticalAligmetnType.Bottom:
                    anchorMin.y = 0f;
                    pivot.y = 0f;
                    break;
            }

            if (verticalAligment != VerticalAligmetnType.None)
            {
                // Both anchors collapse to one point, with x carried over from the current
                // anchorMin, so sizeDelta is the real size.
                this.transform.GetComponent<RectTransform>().anchorMax = this.transform.GetComponent<RectTransform>().anchorMin = anchorMin;
                transform.GetComponent<RectTransform>().pivot = pivot;
                this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.GetComponent<RectTransform>().anchoredPosition.x, relativeHeight * verticalMargin / 100f);
            }
        }

        if (horizontalStretchActive)
        {
            float relativeWidth = GetRelativeWidth();
            float margin = relativeWidth * horizontalMargin / 100f;

            // Only x changes and the height is kept; 1080 at 50 gives 540.
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(relativeWidth * horizontalStretch / 100f, this.transform.GetComponent<RectTransform>().sizeDelta.y);

            Vector2 anchorMin = this.transform.GetComponent<RectTransform>().anchorMin;
            Vector2 pivot = transform.GetComponent<RectTransform>().pivot;
            switch (horizontalAligment)
            {
                case HorizontalAligmetnType.Left:
                    anchorMin.x = 0f;
                    pivot.x = 0f;
                    margin += GetLateralMargin();
                    break;
                case HorizontalAligmetnType.Center:
                    anchorMin.x = 0.5f;
                    pivot.x = 0.5f;
                    break;
                case HorizontalAligmetnType.Right:
                    anchorMin.x = 1f;
                    pivot.x = 1f;
                    margin -= GetLateralMargin();
                    break;
            }

            if (horizontalAligment != HorizontalAligmetnType.None)
            {
                this.transform.GetComponent<RectTransform>().anchorMax = this.transform.GetComponent<RectTransform>().anchorMin = anchorMin;
                transform.GetComponent<RectTransform>().pivot = pivot;
                this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(margin, this.transform.GetComponent<RectTransform>().anchoredPosition.y);
            }
        }

    }

    /// <summary>
    /// None is the last member here, so the default is Left. This differs from the nested enum of
    /// the same name in ExclusiveStretchProportional, which puts None first.
    /// </summary>
    public enum HorizontalAligmetnType
    {
        Left,
        Center,
        Right,
        None
    }

    public enum VerticalAligmetnType
    {
        Top,
        Center,
        Bottom,
        None
    }

}
