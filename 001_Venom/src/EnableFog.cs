/*
 * Turns global fog on just before a camera whose name matches this GameObject's name renders, and
 * off right after. Fog therefore applies only to that camera's frame.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class EnableFog : MonoBehaviour
{
    //フォグの仕組み上遠くにあるオブジェクトほど目いっぱい雲がかかってしまうことが
    //あるので「ピクセルパーフェクト」は使用しないこと

    string cameraName;
    private void OnEnable()
    {
        // The name is read when the component is enabled. Matching is by name, so every camera
        // with the same name gets fog.
        cameraName = this.gameObject.name;
        RenderPipelineManager.beginCameraRendering += BeginRender;
        RenderPipelineManager.endCameraRendering += EndRender;
    }

    private void OnDisable()
    {
        // Removing the handlers stops the fog toggling while the component is disabled.
        RenderPipelineManager.beginCameraRendering -= BeginRender;
        RenderPipelineManager.endCameraRendering -= EndRender;
    }

    //カメラ描画直前処理
    private void BeginRender(ScriptableRenderContext context, Camera camera)
    {
        if (camera.name == cameraName)
        {
            RenderSettings.fog = true;
        }
    }


    //カメラ描画直後処理
    private void EndRender(ScriptableRenderContext context, Camera camera)
    {
        if (camera.name == cameraName)
        {
            RenderSettings.fog = false;
        }
    }
}
