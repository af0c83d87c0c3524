namespace RaltaLia.Instruments.CydeRex.Resources.Translation {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        /// <summary>
        /// Created on the first read of ResourceManager and kept for the life of the process, so
        /// every property below shares one ResourceManager and its cache of loaded resource sets.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until Culture is set. A null culture passed to GetString makes each lookup
        /// use the calling thread's CurrentUICulture, so the text follows whatever UI culture is
        /// active when it is read.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing and every member is static. It exists only so the type has
        /// an accessible constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        /// Hidden from IntelliSense in normal use. Most callers should go through the string
        /// properties rather than this manager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This check-then-assign has no lock. Two threads reading at once may each build a
                // manager, and the last assignment wins. Both point at the same embedded
                // resources, so either result gives the same strings.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the namespace and file name of the embedded .resx.
                    // If the resource file is renamed or moved, every lookup below fails with
                    // MissingManifestResourceException at run time, not at compile time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                // Later reads return the cached instance and never rebuild it.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Permet de remplacer la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns null until a caller sets a culture explicitly.
            get {
                return resourceCulture;
            }
            // Setting this changes the language of every later lookup through this class,
            // process-wide, not just on one thread. Setting it back to null returns to following
            // each thread's CurrentUICulture. Strings already copied into controls are not
            // refreshed.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accel. rate:.
        /// </summary>
        internal static string AccRampFoc {
            get {
                // Each read of a property like this one performs a fresh lookup. Cache the result
                // if it is read in a tight loop. GetString returns null when the key is absent
                // from both the chosen culture and the neutral resources.
                return ResourceManager.GetString("AccRampFoc", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accel time:.
        /// </summary>
        internal static string AccRampPmsm {
            get {
                // Kept separate from AccRampFoc and AccRampVf because the neutral text differs
                // ("Accel time:" versus "Accel. rate:"). The three keys are not interchangeable.
                return ResourceManager.GetString("AccRampPmsm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acceleration rate:.
        /// </summary>
        internal static string AccRampVf {
            get {
                return ResourceManager.GetString("AccRampVf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à I active KI.
        /// </summary>
        internal static string ActiveCurrentKi {
            get {
                return ResourceManager.GetString("ActiveCurrentKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à I active KP.
        /// </summary>
        internal static string ActiveCurrentKp {
            get {
                return ResourceManager.GetString("ActiveCurrentKp", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à BOOST voltage.
        /// </summary>
        internal static string BoostVoltage {
            get {
                return ResourceManager.GetString("BoostVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Command input.
        /// </summary>
        internal static string CommandInput {
            get {
                return ResourceManager.GetString("CommandInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed KI.
        /// </summary>
        internal static string ControllerKi {
            get {
                return ResourceManager.GetString("ControllerKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed KP.
        /// </summary>
        internal static string ControllerKp {
            get {
                return ResourceManager.GetString("ControllerKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control mode.
        /// </summary>
        internal static string ControlMode {
            get {
                return ResourceManager.GetString("ControlMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DC Bus voltage:.
        /// </summary>
        internal static string DCBusVoltage {
            get {
                return ResourceManager.GetString("DCBusVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DC bus voltage:.
        /// </summary>
        internal static string DCBusVoltageCommand {
            get {
                // This key has its own resource entry, distinct from "DCBusVoltage". Translators
                // may word the two differently even though the neutral texts match apart from
                // case.
                return ResourceManager.GetString("DCBusVoltageCommand", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Decel. rate:.
        /// </summary>
        internal static string DecRampFoc {
            get {
                return ResourceManager.GetString("DecRampFoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Decel time:.
        /// </summary>
        internal static string DecRampPmsm {
            get {
                return ResourceManager.GetString("DecRampPmsm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Decceleration rate:.
        /// </summary>
        internal static string DecRampVf {
            // The key name is what the code depends on. Correcting the spelling in the resource
            // text needs no code change, but renaming the key does.
            get {
                return ResourceManager.GetString("DecRampVf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rotation direction.
        /// </summary>
        internal static string DirectionOfRotation {
            get {
                return ResourceManager.GetString("DirectionOfRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duty cycle:.
        /// </summary>
        internal static string DutyCycle {
            get {
                return ResourceManager.GetString("DutyCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duty cycle.
        /// </summary>
        internal static string DutyCycle1 {
            // The suffix keeps this key apart from "DutyCycle". The neutral text here has no
            // trailing colon.
            get {
                return ResourceManager.GetString("DutyCycle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Encoder errors.
        /// </summary>
        internal static string EncoderErrors {
            get {
                return ResourceManager.GetString("EncoderErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Buck-Boost mode.
        /// </summary>
        internal static string FctDCBusVoltageControl {
            // FctDCBusVoltageControl and ModeQ5 both carry "Buck-Boost mode" as neutral text but
            // are separate keys, so each can be translated on its own.
            get {
                return ResourceManager.GetString("FctDCBusVoltageControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MPP tracker function.
        /// </summary>
        internal static string FctMPPTracker {
            get {
                return ResourceManager.GetString("FctMPPTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSG field-oriented control.
        /// </summary>
        internal static string FctPmsgFieldOrientedControl {
            get {
                return ResourceManager.GetString("FctPmsgFieldOrientedControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSG PWM inverter.
        /// </summary>
        internal static string FctPmsgPwmInverter {
            get {
                return ResourceManager.GetString("FctPmsgPwmInverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSG speed control.
        /// </summary>
        internal static string FctPmsgSpeedControl {
            get {
                return ResourceManager.GetString("FctPmsgSpeedControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSM field-oriented control.
        /// </summary>
        internal static string FctPmsmFieldOrientedControl {
            get {
                return ResourceManager.GetString("FctPmsmFieldOrientedControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSM PWM inverter.
        /// </summary>
        internal static string FctPmsmPwmInverter {
            get {
                return ResourceManager.GetString("FctPmsmPwmInverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSM speed control.
        /// </summary>
        internal static string FctPmsmSpeedControl {
            get {
                return ResourceManager.GetString("FctPmsmSpeedControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PWM rectifier-inverter.
        /// </summary>
        internal static string FctPWMRectifierInverter {
            get {
                return ResourceManager.GetString("FctPWMRectifierInverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Settings, PWM rectifier.
        /// </summary>
        internal static string FctSettingsPwmRectifier {
            get {
                return ResourceManager.GetString("FctSettingsPwmRectifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wind turbine function.
        /// </summary>
        internal static string FctWind {
            get {
                return ResourceManager.GetString("FctWind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flux KI.
        /// </summary>
        internal static string FocFluxKi {
            get {
                return ResourceManager.GetString("FocFluxKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flux KP.
        /// </summary>
        internal static string FocFluxKp {
            get {
                return ResourceManager.GetString("FocFluxKp", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Id Current.
        /// </summary>
        internal static string FocIdCurrent {
            get {
                return ResourceManager.GetString("FocIdCurrent", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Iq Current.
        /// </summary>
        internal static string FocIqCurrent {
            get {
                return ResourceManager.GetString("FocIqCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed KI.
        /// </summary>
        internal static string FocSpeedKi {
            get {
                return ResourceManager.GetString("FocSpeedKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed KP.
        /// </summary>
        internal static string FocSpeedKp {
            get {
                return ResourceManager.GetString("FocSpeedKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Torque KI.
        /// </summary>
        internal static string FocTorqueKi {
            get {
                return ResourceManager.GetString("FocTorqueKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Torque KP.
        /// </summary>
        internal static string FocTorqueKp {
            get {
                return ResourceManager.GetString("FocTorqueKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Connections.
        /// </summary>
        internal static string FormConnections {
            get {
                return ResourceManager.GetString("FormConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Controller.
        /// </summary>
        internal static string FormController {
            get {
                return ResourceManager.GetString("FormController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 50 Hz.
        /// </summary>
        internal static string Freq50 {
            // The frequency value is part of the translated text. The number shown to the user
            // comes from the resource file, not from code.
            get {
                return ResourceManager.GetString("Freq50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 60 Hz.
        /// </summary>
        internal static string Freq60 {
            get {
                return ResourceManager.GetString("Freq60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frequency.
        /// </summary>
        internal static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reference frequency:.
        /// </summary>
        internal static string IRef {
            get {
                // The key suggests a current, but the neutral text reads "Reference frequency:".
                // Go by the resource text, not by the key name.
                return ResourceManager.GetString("IRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reference speed range:.
        /// </summary>
        internal static string IRefLimited {
            get {
                // The neutral text matches nRefLimited, yet the two are separate entries and can
                // diverge per culture.
                return ResourceManager.GetString("IRefLimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Knee frequency:.
        /// </summary>
        internal static string KneeFrequency {
            get {
                return ResourceManager.GetString("KneeFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Knee voltage:.
        /// </summary>
        internal static string KneeVoltage {
            get {
                return ResourceManager.GetString("KneeVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LVDAC-EV Regenerative Drive.
        /// </summary>
        internal static string LKEY_101 {
            get {
                // LKEY_ keys carry no meaning in their names. The doc comments above them give the
                // neutral text, which is the only guide to what each one shows.
                return ResourceManager.GetString("LKEY_101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LVDAC-EV AC/DC Drive.
        /// </summary>
        internal static string LKEY_102 {
            get {
                return ResourceManager.GetString("LKEY_102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disabled.
        /// </summary>
        internal static string LKEY_104 {
            get {
                return ResourceManager.GetString("LKEY_104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enabled.
        /// </summary>
        internal static string LKEY_105 {
            get {
                return ResourceManager.GetString("LKEY_105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Right.
        /// </summary>
        internal static string LKEY_110 {
            get {
                return ResourceManager.GetString("LKEY_110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Left.
        /// </summary>
        internal static string LKEY_111 {
            get {
                return ResourceManager.GetString("LKEY_111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No-load.
        /// </summary>
        internal static string LKEY_112 {
            get {
                return ResourceManager.GetString("LKEY_112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Full-load.
        /// </summary>
        internal static string LKEY_113 {
            get {
                return ResourceManager.GetString("LKEY_113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Constant load.
        /// </summary>
        internal static string LKEY_114 {
            get {
                return ResourceManager.GetString("LKEY_114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cube law load.
        /// </summary>
        internal static string LKEY_115 {
            get {
                return ResourceManager.GetString("LKEY_115", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no doc comment, so its neutral text is not recorded here. Check the .resx
        /// before you reuse it.
        /// </summary>
        internal static string LKEY_116 {
            get {
                return ResourceManager.GetString("LKEY_116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Absorb Power.
        /// </summary>
        internal static string LKEY_117 {
            get {
                return ResourceManager.GetString("LKEY_117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delay time.
        /// </summary>
        internal static string LKEY_118 {
            get {
                return ResourceManager.GetString("LKEY_118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Overshoot time.
        /// </summary>
        internal static string LKEY_119 {
            get {
                return ResourceManager.GetString("LKEY_119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hold.
        /// </summary>
        internal static string LKEY_120 {
            get {
                return ResourceManager.GetString("LKEY_120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 0.08 Hz/s² (7.2s, 90 rpm).
        /// </summary>
        internal static string LKEY_123 {
            // LKEY_123 to LKEY_131 form an ordered series of ramp-rate labels. Each label's
            // figures are part of the translated text, so changing the rate a choice stands for
            // also means editing that text in every culture.
            get {
                return ResourceManager.GetString("LKEY_123", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 0.16 Hz/s² (3.6s, 90 rpm).
        /// </summary>
        internal static string LKEY_124 {
            get {
                return ResourceManager.GetString("LKEY_124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 0.30 Hz/s² (1.2s, 90 rpm).
        /// </summary>
        internal static string LKEY_125 {
            get {
                return ResourceManager.GetString("LKEY_125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 0.45 Hz/s² (0.8s, 90 rpm).
        /// </summary>
        internal static string LKEY_126 {
            get {
                return ResourceManager.GetString("LKEY_126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 0.90 Hz/s² (0.4s, 90 rpm).
        /// </summary>
        internal static string LKEY_127 {
            get {
                return ResourceManager.GetString("LKEY_127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1.36 Hz/s² (0.26s, 90 rpm).
        /// </summary>
        internal static string LKEY_128 {
            get {
                return ResourceManager.GetString("LKEY_128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2.72 Hz/s² (0,13 s, 90 rpm).
        /// </summary>
        internal static string LKEY_129 {
            get {
                // The neutral text here writes the time with a decimal comma ("0,13 s"), while
                // neighbouring entries use a point. Whatever is in the resource is shown as is,
                // with no culture-aware formatting.
                return ResourceManager.GetString("LKEY_129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 5.44 Hz/s² (0.065s, 90 rpm).
        /// </summary>
        internal static string LKEY_130 {
            get {
                return ResourceManager.GetString("LKEY_130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 10.88 Hz/s² (0,032 s, 90 rpm).
        /// </summary>
        internal static string LKEY_131 {
            get {
                return ResourceManager.GetString("LKEY_131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuous mode.
        /// </summary>
        internal static string MenuContinuousRefresh {
            get {
                return ResourceManager.GetString("MenuContinuousRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One shot refresh.
        /// </summary>
        internal static string MenuRefresh {
            get {
                return ResourceManager.GetString("MenuRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom In.
        /// </summary>
        internal static string MenuZoomIn {
            get {
                return ResourceManager.GetString("MenuZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom Out.
        /// </summary>
        internal static string MenuZoomOut {
            get {
                return ResourceManager.GetString("MenuZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please first load the proper inductance (350 H) from the three-phase
        ///programmable load..
        /// </summary>
        internal static string MessageQOff {
            get {
                // The inductance value appears only inside this message text. Any change to the
                // required load has to be made in each translated resource.
                return ResourceManager.GetString("MessageQOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Meters.
        /// </summary>
        internal static string Meters {
            get {
                return ResourceManager.GetString("Meters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode AC at AC&amp;DC input.
        /// </summary>
        internal static string ModeAC {
            get {
                // In the .resx the text holds "&amp;", which the resource reader turns into "&".
                // If this string is put on a WinForms label or menu item that uses mnemonics, the
                // "&" marks an access key unless it is doubled.
                return ResourceManager.GetString("ModeAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode DC at AC&amp;DC output.
        /// </summary>
        internal static string ModeDC {
            get {
                return ResourceManager.GetString("ModeDC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        internal static string ModeNone {
            get {
                return ResourceManager.GetString("ModeNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boost mode.
        /// </summary>
        internal static string ModeQ1 {
            get {
                return ResourceManager.GetString("ModeQ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Buck mode.
        /// </summary>
        internal static string ModeQ2 {
            get {
                return ResourceManager.GetString("ModeQ2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Buck mode.
        /// </summary>
        internal static string ModeQ4 {
            // ModeQ2 and ModeQ4 share the neutral text "Buck mode", and ModeQ1 and ModeQ7 share
            // "Boost mode". Pick the key by the mode it labels, not by its text.
            get {
                return ResourceManager.GetString("ModeQ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Buck-Boost mode.
        /// </summary>
        internal static string ModeQ5 {
            get {
                return ResourceManager.GetString("ModeQ5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boost mode.
        /// </summary>
        internal static string ModeQ7 {
            get {
                return ResourceManager.GetString("ModeQ7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modulation type.
        /// </summary>
        internal static string ModulationType {
            get {
                return ResourceManager.GetString("ModulationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MPP tracker function.
        /// </summary>
        internal static string MPPTracker {
            get {
                return ResourceManager.GetString("MPPTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No module available for PMSG control. Please create one using the Module Configuration dialog..
        /// </summary>
        internal static string MsgNoModuleAvailableForPMSG {
            get {
                // The wording refers to a dialog by name. Keep this text in step if that dialog's
                // title changes.
                return ResourceManager.GetString("MsgNoModuleAvailableForPMSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reference speed range:.
        /// </summary>
        internal static string nRefLimited {
            get {
                return ResourceManager.GetString("nRefLimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sensitivity adjuster.
        /// </summary>
        internal static string PhaseAjuster {
            get {
                return ResourceManager.GetString("PhaseAjuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phase sequence.
        /// </summary>
        internal static string PhaseSequence {
            get {
                return ResourceManager.GetString("PhaseSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Range changing option.
        /// </summary>
        internal static string RangeChangingOption {
            get {
                return ResourceManager.GetString("RangeChangingOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reactive current command.
        /// </summary>
        internal static string ReactiveCurrentCommand {
            get {
                return ResourceManager.GetString("ReactiveCurrentCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à I reactive KI.
        /// </summary>
        internal static string ReactiveCurrentKi {
            get {
                return ResourceManager.GetString("ReactiveCurrentKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à I reactive KP.
        /// </summary>
        internal static string ReactiveCurrentKp {
            get {
                return ResourceManager.GetString("ReactiveCurrentKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à S/N:.
        /// </summary>
        internal static string SerialNumberPrefix {
            get {
                return ResourceManager.GetString("SerialNumberPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à S/N:.
        /// </summary>
        internal static string SerialNumberPrefix2 {
            get {
                // This is a second key with the same neutral text as SerialNumberPrefix. Each can
                // be changed separately per culture.
                return ResourceManager.GetString("SerialNumberPrefix2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ1 {
            get {
                // SettingQ1 through SettingQ6 all have the neutral text "Falling edge". They are
                // still distinct keys, one per setting, so translations may differ.
                return ResourceManager.GetString("SettingQ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ2 {
            get {
                return ResourceManager.GetString("SettingQ2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ3 {
            get {
                return ResourceManager.GetString("SettingQ3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ4 {
            get {
                return ResourceManager.GetString("SettingQ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ5 {
            get {
                return ResourceManager.GetString("SettingQ5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Falling edge.
        /// </summary>
        internal static string SettingQ6 {
            get {
                return ResourceManager.GetString("SettingQ6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Settings, PWM rectifier.
        /// </summary>
        internal static string SettingsPWMRectifier {
            get {
                return ResourceManager.GetString("SettingsPWMRectifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show connection dialog.
        /// </summary>
        internal static string ShowConnections {
            get {
                return ResourceManager.GetString("ShowConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show controller dialog.
        /// </summary>
        internal static string ShowController {
            get {
                return ResourceManager.GetString("ShowController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show SCADA dialog.
        /// </summary>
        internal static string ShowScadaView {
            get {
                return ResourceManager.GetString("ShowScadaView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 120 deg..
        /// </summary>
        internal static string SmallTitle120 {
            get {
                return ResourceManager.GetString("SmallTitle120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Constant V/f method..
        /// </summary>
        internal static string SmallTitleConstantVf {
            get {
                return ResourceManager.GetString("SmallTitleConstantVf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Field-oriented control (FOC).
        /// </summary>
        internal static string SmallTitleFOC {
            get {
                return ResourceManager.GetString("SmallTitleFOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Push-only operation..
        /// </summary>
        internal static string SmallTitlePwm {
            get {
                return ResourceManager.GetString("SmallTitlePwm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Speed command.
        /// </summary>
        internal static string SpeedCommand {
            get {
                return ResourceManager.GetString("SpeedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Motor start / stop.
        /// </summary>
        internal static string StartStop {
            get {
                return ResourceManager.GetString("StartStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Generator start / stop.
        /// </summary>
        internal static string StartStopPmsg {
            get {
                return ResourceManager.GetString("StartStopPmsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inverter start / stop.
        /// </summary>
        internal static string StartStopPwm {
            get {
                return ResourceManager.GetString("StartStopPwm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connected.
        /// </summary>
        internal static string StateConnected {
            get {
                return ResourceManager.GetString("StateConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown configuration.
        /// </summary>
        internal static string StateUnconnected {
            get {
                return ResourceManager.GetString("StateUnconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enabled.
        /// </summary>
        internal static string StatusPwmRectifier {
            get {
                // The neutral text is "Enabled", the same as LKEY_105. Each is looked up under its
                // own key.
                return ResourceManager.GetString("StatusPwmRectifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Brushless DC motor regenerative drive.
        /// </summary>
        internal static string TitleBrushlessDCMotor {
            get {
                return ResourceManager.GetString("TitleBrushlessDCMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSG Controller.
        /// </summary>
        internal static string TitlePMSGController {
            get {
                return ResourceManager.GetString("TitlePMSGController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMSM Controller.
        /// </summary>
        internal static string TitlePMSMController {
            get {
                return ResourceManager.GetString("TitlePMSMController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Three-phase PMSM.
        /// </summary>
        internal static string TitlePMSMThreePhase {
            get {
                return ResourceManager.GetString("TitlePMSMThreePhase", resourceCulture);
            }
        }
        
        /// <summary>
        /// The warning keys below have no doc comment, so their neutral text is not recorded here.
        /// Their names are the only link to where they are used, so keep each name in step with its
        /// .resx key.
        /// </summary>
        internal static string WarningEncoder2048 {
            get {
                return ResourceManager.GetString("WarningEncoder2048", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name must equal the .resx key character for character. GetString looks up
        /// by this exact string, and a mismatch returns null rather than failing at compile time.
        /// </summary>
        internal static string WarningRangeE1HE2HE3HE4HI2LI3LI4L {
            get {
                return ResourceManager.GetString("WarningRangeE1HE2HE3HE4HI2LI3LI4L", resourceCulture);
            }
        }
        
        internal static string WarningRangeE4HI3HI4H {
            get {
                return ResourceManager.GetString("WarningRangeE4HI3HI4H", resourceCulture);
            }
        }
        
        internal static string WarningRangeE4HI3HI4HEncoder2048 {
            get {
                return ResourceManager.GetString("WarningRangeE4HI3HI4HEncoder2048", resourceCulture);
            }
        }
        
        internal static string WarningRangeI3HI4H {
            get {
                return ResourceManager.GetString("WarningRangeI3HI4H", resourceCulture);
            }
        }
    }
}
