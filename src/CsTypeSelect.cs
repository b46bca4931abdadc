/*
 * Writes the toggle state into CsGM._typeSelect: checked gives 1, unchecked gives 2.
 */
using UnityEngine;

public class CsTypeSelect : MonoBehaviour
{
    public UIToggle _typeCheckToggle;

    public void OnTypeCheck()
    {
        if (_typeCheckToggle.value == true)
        {
            CsGM._typeSelect = 1;
        }
        else
        {
            CsGM._typeSelect = 2;
        }
    }
}
