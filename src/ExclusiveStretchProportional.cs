/*
 * Sizes and anchors a UI RectTransform as a percentage of a reference rect while keeping a fixed
 * width-to-height ratio. Only one axis drives the size at a time. Resize takes the ratio from an
 * attached Image, settles which stretch axis is active, then runs ResizeVertical and
 * ResizeHorizontal in that order. Each pass reads the reference size from GetRelativeHeight or
 * GetRelativeWidth and writes sizeDelta, anchors, pivot and anchoredPosition. Awake resizes once,
 * and Update repeats it in the editor outside play mode or whenever resizeOnUpdate is set.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ExclusiveStretchProportional : MonoBehaviour
{
    public bool resizeOnUpdate;
    public RectTransform relativeObject;
    /// <summary>
    /// Width divided by height; it is overwritten on every Resize when an Image is present.
    /// </summary>
    public float aspectRatio;

    /// <summary>
    /// Remembers which axis won the last tie, so ticking both stretch boxes flips to the other
    /// axis.
    /// </summary>
    private bool verticalStrecthSelected = true;
    [Header("Vertical")]
    public bool verticalStretchActive = true;
    /// <summary>
    /// Percent of the reference height; for example, 25 on an 800-unit parent gives 200 units.
    /// </summary>
    [Range(0F, 200F)]
    public float verticalStretch;
    public VerticalAligmetnType verticalAligment;
    /// <summary>
    /// Percent of the reference height used as the y offset; positive values move up for every
    /// alignment.
    /// </summary>
    [Range(-200F, 200F)]
    public float verticalMargin;

    [Header("Horizontal")]
    public bool horizontalStretchActive;
    [Range(0F, 200F)]
    public float horizontalStretch;
    public HorizontalAligmetnType horizontalAligment;
    [Range(-200F, 200F)]
    public float horizontalMargin;

    void Awake()
    {
        Resize();
    }

    void Update()
    {
        // Runs in the editor when not playing, or whenever resizeOnUpdate is set, because && binds
        // before ||.
        if (!Application.isPlaying && Application.isEditor || resizeOnUpdate)
        {
            Resize();

            // Only a sizer whose parent carries no sizer pushes Resize down, so a chain of nested
            // sizers is driven from its top one. The child list also holds this object, so its own
            // Resize runs again.
            if (this.gameObject.transform.parent != null && (this.gameObject.transform.parent.GetComponent<StretchProportional>() == null && this.gameObject.transform.parent.GetComponent<ExclusiveStretchProportional>() == null))
            {
                Transform[] childs = this.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform child in childs)
                {
                    // DontRequireReceiver lets objects without a Resize method be passed over
                    // without an error.
                    child.SendMessage("Resize", SendMessageOptions.DontRequireReceiver);
                }
            }
        }

    }

    /// <summary>
    /// The reference width comes from relativeObject when set, else from the parent, else it is 0
    /// at the root. The cast needs the parent to be a RectTransform.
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

    /// <summary>
    /// Same lookup as GetRelativeWidth, but for height.
    /// </summary>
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
    /// Always 0, so the Left and Right branches of ResizeHorizontal keep the margin as computed.
    /// </summary>
    public float GetLateralMargin()
    {
        return 0f;
    }


    public  void Resize()
    {
        Image image = GetComponent<Image>();
        if (image != null)
        {
            // Takes the ratio from the sprite's preferred size; 200 by 100 gives 2.
            aspectRatio = image.preferredWidth / image.preferredHeight;
        }

        // When both boxes are ticked, the flag flips and only one axis stays active. Starting from
        // true, the first such call turns vertical off and horizontal on; ticking vertical again
        // later turns it back.
        if (verticalStretchActive && horizontalStretchActive)
        {
            verticalStrecthSelected = !verticalStrecthSelected;
            this.verticalStretchActive = verticalStrecthSelected;
            this.horizontalStretchActive = !verticalStrecthSelected;
        }

        // After the check, at most one pass stretches, but both still apply their alignment.
        ResizeVertical();
        ResizeHorizontal();
    }

    public void ResizeVertical()
    {
        float relativeHeight = GetRelativeHeight();
        float margin = relativeHeight * verticalMargin / 100f;

        //STRETCH
        if (verticalStretchActive)
        {
            // Height is a percent of the reference and width follows from the ratio: 800 * 25 /
            // 100 = 200 tall, times 2 = 400 wide.
            float verticalSize = relativeHeight * verticalStretch / 100f;
            float verticalSizeProportion = verticalSize * aspectRatio;
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(verticalSizeProportion, verticalSize);

        }

        Vector2 anchorMin = this.transform.GetComponent<RectTransform>().anchorMin;
        Vector2 pivot = transform.GetComponent<RectTransform>().pivot;
        //ALIGMENT VERTICAL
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

        // With None, the anchors, pivot and position stay as they are and the margin goes unused.
        if (verticalAligment != VerticalAligmetnType.None)
        {
            // Assigning the whole vector to both anchors collapses them to one point, so sizeDelta
            // is the real size. The x part is carried over from the current anchorMin.
            this.transform.GetComponent<RectTransform>().anchorMax = this.transform.GetComponent<RectTransform>().anchorMin = anchorMin;
            transform.GetComponent<RectTransform>().pivot = pivot;
            this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.transform.GetComponent<RectTransform>().anchoredPosition.x, margin);
        }
    }

    public void ResizeHorizontal()
    {
        float relativeWidth = GetRelativeWidth();
        float margin = relativeWidth * horizontalMargin / 100f;

        //STRETCH
        if (horizontalStretchActive)
        {
            // Width is a percent of the reference and height follows from the ratio: 1080 * 50 /
            // 100 = 540 wide, divided by 2 = 270 tall.
            float horizontalSize = relativeWidth * horizontalStretch / 100f;
            float horizontalSizeProportion = horizontalSize / aspectRatio;
            this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(horizontalSize, horizontalSizeProportion);
        }

        Vector2 anchorMin = this.transform.GetComponent<RectTransform>().anchorMin;
        Vector2 pivot = transform.GetComponent<RectTransform>().pivot;
        //ALIGMENT HORIZONTAL        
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
            // This pass runs after the vertical one, so the x written here completes the anchor
            // point that pass left.
            this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(margin, this.transform.GetComponent<RectTransform>().anchoredPosition.y);
        }

    }
    /// <summary>
    /// None is the first member, so a newly added component does no vertical alignment until one is
    /// chosen.
    /// </summary>
    public enum VerticalAligmetnType
    {
        None,
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// Same layout as the vertical enum, so the default here is also None.
    /// </summary>
    public enum HorizontalAligmetnType
    {
        None,
        Left,
        Center,
        Right
    }

}
