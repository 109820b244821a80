using UnityEngine;

/// <summary>
/// One false-colour (FSC) square. A good scan reveals its tumour layer (positive or clear) and, from
/// the HIV level, its shape layer (whether it carries the target shape); a bad scan shows noise.
/// The shape is set per patient by SetShapeBool and applied by CheckBuildFinishedAndAssign, which
/// CurrentPatient calls through Invoke two seconds after the patient arrives.
/// Scene: one per square, wired in CurrentPatient.FSCsquares (at most three) and as colourScanner on
/// its TumourScans. Wire square (SpriteRenderer coloured by the tumour layer) and result (TextMesh
/// with the readout); the colours can be set.
/// </summary>
public class FalseColourImageScanning : MonoBehaviour {

    public SpriteRenderer square;
    public TextMesh result;
    public Color unscannedColour = Color.white;
    public Color positiveColour = Color.red;
    public Color clearColour = Color.green;
    public Color noiseColour = Color.yellow;

    private bool shapeBool;
    private bool hasShape;
    private string tumourReading = string.Empty;
    private string shapeReading = string.Empty;

    public void ResetSquares () {
        hasShape = false;
        tumourReading = string.Empty;
        shapeReading = string.Empty;
        square.color = unscannedColour;
        result.text = string.Empty;
    }

    public void SetShapeBool (bool b) {
        shapeBool = b;
    }

    void CheckBuildFinishedAndAssign () {
        hasShape = shapeBool;
    }

    public void BadScan () {
        square.color = noiseColour;
        tumourReading = "noise";
        shapeReading = string.Empty;
        ShowReadings();
    }

    /// <summary>
    /// tumourLayer true: positive tells whether this square shows a tumour. tumourLayer false: the
    /// shape layer, showing the shape this square was given.
    /// </summary>
    public void GoodScan (bool positive, bool tumourLayer) {
        if (tumourLayer) {
            square.color = positive ? positiveColour : clearColour;
            tumourReading = positive ? "tumour" : "clear";
        }
        else {
            shapeReading = hasShape ? "target shape" : "no shape";
        }
        ShowReadings();
    }

    private void ShowReadings () {
        result.text = shapeReading.Length > 0 ? tumourReading + "\n" + shapeReading : tumourReading;
    }
}
