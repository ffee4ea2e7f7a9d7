/*
 * Network-busy overlay switched through the show property. Turning it on makes the node visible
 * with the animation page hidden and schedules ShowAnimation once after _delay seconds; if show is
 * cleared within that delay, the animation page is never selected. Turning it off hides the node
 * and cancels the pending timer, and Dispose cancels it too.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;


namespace NetworkLoadingUI
{
	public class NetworkLoadingNode : GComponent
	{
		public Controller status;
		public GGraph background;
		public GMovieClip animation;
		public const string URL = "ui://q0j8thlf9s0s1";

        private bool _show;
        public bool show {
            get { return _show; }
            set
            {
                // Setting the same value again does nothing, so repeated shows do not restart the
                // delay.
                if (_show == value)
                {
                    return;
                }
                // _show still holds the old value here, so true means the overlay is being hidden.
                if (_show)
                {
                    Timers.inst.Remove(ShowAnimation);
                }
                else
                {
                    // A repeat count of 1 fires ShowAnimation once after the delay.
                    Timers.inst.Add(_delay, 1, ShowAnimation);
                    HideAnimation();
                }
                this._show = value;
                this.visible = _show;
            }
        }

        /// <summary>
        /// Delay in seconds passed to Timers.inst.Add.
        /// </summary>
        private float _delay = 0.5f;
        private void ShowAnimation(object param)
        {
            status.selectedPage = "showAnimation";
        }
        private void HideAnimation()
        {
            status.selectedPage = "hideAnimation";
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Awake();
        }

        public override void Dispose()
        {
            OnDestroy();
            base.Dispose();
        }

        void Awake()
        {

        }

        void OnDestroy()
        {
            // Removing the timer keeps a pending ShowAnimation from running on a disposed node.
            Timers.inst.Remove(ShowAnimation);
        }

        public static NetworkLoadingNode CreateInstance()
		{
			return (NetworkLoadingNode)UIPackage.CreateObject("NetworkLoadingUI", "NetworkLoadingNode");
		}

		public NetworkLoadingNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			background = (GGraph)GetChildAt(0);
			animation = (GMovieClip)GetChildAt(1);
		}
	}
}
