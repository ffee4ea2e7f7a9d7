using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// ai编辑器
    /// </summary>
    public class LGAIVideoEditorShareDTO
    {
	    /// <summary>
	    /// A Java DTO filled field by field. GetAndroidJavaObject returns this same instance, not a
	    /// copy.
	    /// </summary>
	    private AndroidJavaObject editShareDTO;

        public LGAIVideoEditorShareDTO()
        {
            editShareDTO =
                new AndroidJavaObject(
                    "com.ss.union.sdk.videoshare.dto.LGAIVideoEditorShareDTO");
            // The activity is stored at construction, so the DTO keeps the activity that was
            // current at that moment.
            if (editShareDTO != null)
            {
                editShareDTO.Set<AndroidJavaObject>("activity", LightGameSDK.GetActivity());
            }
        }

        //配置相关
        ///<la>素材输入路径，为素材存储的目录，支持混合类型，如图片和视频混合；素材顺序不可以保证</la>
        ///<en>Input URL</en>
        public void SetInputVideoPath(string inputVideoPath)
        {
	        // Set writes Java fields by name, so each string must equal the Java field name
	        // exactly.
	        editShareDTO.Set<string>("inputVideoPath", inputVideoPath);
        }

        ///<la>视频编辑完成是否进行分享</la>
        ///<en>sShow share page after video edit</en>
        public void SetDyShareAfterEditoredVideo(bool share)
        {
	        editShareDTO.Set ("dyShareAfterEditedVideo",share);
        }

        ///<la>视频编辑成功或者取消时，回调到第三方页面的类名，用于返回第三方app</la>
        ///<en>Class name of callback to back to developers' page after video editing success or video editing fail</en>
        public void SetBackClass(string backClassPath)
        {
	        editShareDTO.Set("backClassName",backClassPath);
        }

        
        ///<la>传入抖音小程序信息，仅支持分享到抖音主应用</la>
        ///<en>Pass in TikTok microApp info, only support share to TikTok main APP</en>
        public void SetDyMicroAPPInfo(LGDouyinShareDTO.DyMicroAPPInfo dyMicroAPPInfo)
        {
	        // Only the wrapped Java object is stored. Passing a null dyMicroAPPInfo throws here.
	        editShareDTO.Set("dyMicroAppInfo",dyMicroAPPInfo.GetAndroidJavaObject());
        }
        
        public AndroidJavaObject GetAndroidJavaObject()
        {
	        return editShareDTO;
        }
    }
}
