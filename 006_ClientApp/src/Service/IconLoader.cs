/*
 * Builds the snap-in's shared small (16x16) and large (32x32) image lists from embedded icon
 * resources, so that each Icon enum value is also the index of its image in both lists. LoadImages
 * stores the snap-in and starts the first load, which appends the base, control and state icons in
 * enum order. ChangeScheme saves the contrast setting and reloads. After the first load, only the
 * seven handler state icons at the tail are swapped between the normal and contrast sets, and
 * GetHandlerIconId turns a handler state into one of those indexes.
 */
using ZenroTo.Common.ControlSnapIn.BaseClasses;

namespace ZenroTo.Common.ControlSnapIn.Service
{
    public static class IconLoader
    {
        /// <summary>
        /// Set once the full 21-image set has been appended; from then on InnerLoadIcon only
        /// replaces the state icons instead of appending everything again.
        /// </summary>
        private static bool _isLoaded;
        /// <summary>
        /// Chooses between the normal and contrast state icon sets; it is seeded from saved
        /// settings in the static constructor and updated by ChangeScheme.
        /// </summary>
        private static bool _isContrastScheme;
        /// <summary>
        /// Snap-in whose SmallImages and LargeImages are filled; it is also the object locked in
        /// InnerLoadIcon, so LoadImages must set it before any load, since Monitor.Enter throws
        /// ArgumentNullException on null.
        /// </summary>
        private static Microsoft.ManagementConsole.NamespaceSnapInBase _baseSnapInObject;

        /// <summary>
        /// Values are positions in the image lists: Empty is 0, Module 8, Run 9, Resume 13,
        /// HandlerError 14 and HandlerSuspended 20. Adding or reordering a member requires the Add
        /// calls to follow the same order, and the state members must stay last and contiguous for
        /// DeleteDefaultStateIcon.
        /// </summary>
        public enum Icon
        {
            Empty,
            Server,
            ServersView,
            Handlers,
            HandlersView,
            HandlerDialog,
            Modules,
            ModulesView,
            Module,
            Run,
            RunAuto,
            Stop,
            Suspend,
            Resume,
            HandlerError,
            HandlerStop,
            HandlerRun,
            HandlerUnknown,
            HandlerInit,
            HandlerWait,
            HandlerSuspended
        };

        static IconLoader()
        {
            _isLoaded = false;
            // Read here so that the first LoadImages call uses the scheme saved in a previous
            // session.
            _isContrastScheme = Properties.Settings.Default.UiHighContrastScheme;
        }

        public static void InnerLoadIcon()
        {
            // Serialises loads so one call's removal of state icons cannot interleave with another
            // call's appends, which would shift indexes.
            System.Threading.Monitor.Enter(_baseSnapInObject);
            try
            {
                if (!_isLoaded)
                {
                    // Within each list the calls append base, then control, then state icons,
                    // giving indexes 0-8, 9-13 and 14-20; the large and small lists are filled
                    // independently but end up with the same layout.
                    LoadDefaultBaseIconHQ();
                    LoadDefaultControlIconHQ();
                    LoadDefaultBaseIconLQ();
                    LoadDefaultControlIconLQ();
                    if (_isContrastScheme)
                    {
                        LoadContrastStateIconHQ();
                        LoadContrastStateIconLQ();
                    }
                    else
                    {
                        LoadDefaultStateIconHQ();
                        LoadDefaultStateIconLQ();
                    }
                    _isLoaded = true;
                }
                else
                {
                    // The base and control icons already sit at 0-13, so only the tail is dropped
                    // and the chosen state set is appended back at 14-20, keeping every index
                    // stable.
                    DeleteDefaultStateIcon();
                    if (_isContrastScheme)
                    {
                        LoadContrastStateIconHQ();
                        LoadContrastStateIconLQ();
                    }
                    else
                    {
                        LoadDefaultStateIconHQ();
                        LoadDefaultStateIconLQ();
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(_baseSnapInObject);
            }
        }

        private static void DeleteDefaultStateIcon()
        {
            // Walks from 20 down to 14 so each RemoveAt takes the current last item and lower
            // indexes do not shift mid-loop; it removes whichever state set is present, normal or
            // contrast.
            for (int x = ((int)Icon.HandlerSuspended); x >= ((int)Icon.HandlerError); x--) 
            {
                _baseSnapInObject.SmallImages.RemoveAt(x);
                _baseSnapInObject.LargeImages.RemoveAt(x);
            }
        }

        /// <summary>
        /// Entry point for the first load; stores the snap-in and fills its lists with the scheme
        /// taken from settings.
        /// </summary>
        public static void LoadImages(Microsoft.ManagementConsole.NamespaceSnapInBase snapInBase)
        {
            _baseSnapInObject = snapInBase;
            InnerLoadIcon();
        }

        public static void ChangeScheme(bool contrast)
        {
            // Persisting first makes the choice survive restarts; the reload then runs even if the
            // value is unchanged, replacing the state icons with an identical set.
            Properties.Settings.Default.UiHighContrastScheme = contrast;
            Properties.Settings.Default.Save();
            _isContrastScheme = contrast;
            InnerLoadIcon();
        }

        private static void LoadDefaultBaseIconLQ()
        {
            // Order must match Icon members Empty through Module, indexes 0-8 in SmallImages.
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.empty, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.server, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.server_view, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handlers, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handlers_view, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_dialog, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.modules, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.modules_view, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.module, 16, 16));
        }

        /// <summary>
        /// Same resources and order as the small list, at 32x32, so index N points to the same
        /// picture in both lists.
        /// </summary>
        private static void LoadDefaultBaseIconHQ()
        {
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.empty, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.server, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.server_view, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handlers, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handlers_view, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_dialog, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.modules, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.modules_view, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.module, 32, 32));
        }

        private static void LoadDefaultControlIconLQ()
        {
            // Indexes 9-13, matching Run through Resume.
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.run, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.run_all_auto, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.stop, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.suspend, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.resume, 16, 16));
        }

        private static void LoadDefaultControlIconHQ()
        {
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.run, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.run_all_auto, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.stop, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.suspend, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.resume, 32, 32));
        }

        private static void LoadDefaultStateIconLQ()
        {
            // Indexes 14-20, matching HandlerError through HandlerSuspended; the contrast loaders
            // below must keep this same order.
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_error, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_stop, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_run, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_unknown, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_init, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_wait, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_suspend, 16, 16));
        }

        private static void LoadDefaultStateIconHQ()
        {
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_error, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_stop, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_run, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_unknown, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_init, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_wait, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_suspend, 32, 32));
        }

        private static void LoadContrastStateIconLQ()
        {
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_error_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_stop_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_run_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_unknown_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_init_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_wait_hk, 16, 16));
            _baseSnapInObject.SmallImages.Add(new System.Drawing.Icon(Properties.Resources.handler_suspend_hk, 16, 16));
        }
        private static void LoadContrastStateIconHQ()
        {
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_error_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_stop_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_run_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_unknown_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_init_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_wait_hk, 32, 32));
            _baseSnapInObject.LargeImages.Add(new System.Drawing.Icon(Properties.Resources.handler_suspend_hk, 32, 32));
        }

        /// <summary>
        /// Maps a handler state to its image index; for example, Working gives HandlerRun, 16, and
        /// any state not listed falls back to Empty, 0. The index is meaningful only after
        /// LoadImages has filled the lists.
        /// </summary>
        public static int GetHandlerIconId(HandlerBase.HandlerState status)
        {
            int iconId;
            switch (status)
            {
                case HandlerBase.HandlerState.Initialization:
                    iconId = ((int)Icon.HandlerInit);
                    break;
                case HandlerBase.HandlerState.Error:
                    iconId = ((int)Icon.HandlerError);
                    break;
                case HandlerBase.HandlerState.Working:
                    iconId = ((int)Icon.HandlerRun);
                    break;
                case HandlerBase.HandlerState.Stopped:
                    iconId = ((int)Icon.HandlerStop);
                    break;
                case HandlerBase.HandlerState.Waiting:
                    iconId = ((int)Icon.HandlerWait);
                    break;
                case HandlerBase.HandlerState.Unknown:
                    iconId = ((int)Icon.HandlerUnknown);
                    break;
                case HandlerBase.HandlerState.Suspended:
                    iconId = ((int)Icon.HandlerSuspended);
                    break;
                default:
                    iconId = ((int)Icon.Empty);
                    break;
            }
            return iconId;
        }
    }
}
