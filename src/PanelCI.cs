/*
 * When the popup opens, shows each requested logo texture in turn for its configured time, then
 * waits for FinishedPhaseInitialize before switching to the Title phase. The coroutine and the
 * public method share only the completion flag, so the phase change needs both the display
 * sequence to end and the flag to be set, in either order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PanelCI : UIPopupPanel
{
    public enum CIType
    {
        Google
    }


    //------------------------------------------------------------------------------------------------------------
    public UITexture texCI;
    public GameObject copyrightObj;

    public CIObject[] ciObjects;
    
    /// <summary>
    /// Set by FinishedPhaseInitialize and polled each frame once the logos are done.
    /// </summary>
    private bool m_isFinishedPhaseInitialize = false;

    // ----------------------------------------------------------------------------------------------------------------
    protected override void OnIn(bool isFirstCall)
    {
        // Shows the Google logo, then waits for initialization.
        StartCoroutine(PlayCI(new CIType[] { CIType.Google }));
    }

    public void FinishedPhaseInitialize()
    {
        m_isFinishedPhaseInitialize = true;
    }

    System.Collections.IEnumerator PlayCI(CIType[] types = null)
    {
        // With null types, no texture is shown and the coroutine goes straight to waiting.
        if(types != null)
        {
            texCI.gameObject.SetActive(true);

            for (int j = 0; j < types.Length; j++ )
            {
                foreach (var obj in ciObjects)
                {
                    // Only the first matching entry is shown for each type, and a type with no
                    // entry is skipped.
                    if (obj.type == types[j])
                    {
                        // ( google )
                        if (types[j] == CIType.Google)
                            copyrightObj.SetActive(true);
                        else
                            copyrightObj.SetActive(false);

                        texCI.mainTexture = obj.texture;

                        yield return new WaitForSeconds(obj.time);

                        break;
                    }
                }
            }
        }
        
        while (m_isFinishedPhaseInitialize == false)
            yield return null;

        PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Title);
    }

    // ----------------------------------------------------------------------------------------------------------------
    [Serializable]
    public class CIObject
    {
        public CIType   type = CIType.Google;
        public Texture2D texture = null;
        public float time = 0.0f;
    }
}
