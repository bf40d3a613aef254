/*
 * Connects a control program's digital, analog and serial signals to the network player client
 * held in G_BLUOS, in both directions. Input events from the control program call client methods
 * that send transport, volume, mute, repeat, shuffle, preset, input and browse commands. Output
 * signals are driven by callback methods that FunctionMain hands to the client, so the client
 * pushes connection, playback, now-playing and browse-list state back whenever it changes. Volume
 * feedback is the one path with shared state. After each volume change from the control program,
 * device reports are held back for half a second, then released. G_BLUOS must exist before
 * FunctionMain wires the callbacks, and INITIALISE must be pulsed before the client has connection
 * details.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_BLUOS_UNIFIED_DRIVER_V1_5_3
{
    /// <summary>
    /// Module class whose signals are created and registered in LogosSplusInitialize. Each input
    /// handler forwards one signal to G_BLUOS, and each public ON… method is a client callback that
    /// writes one or more outputs. The handlers return the module itself; the callbacks return
    /// nothing and let exceptions pass back to the client, because they have a finally block but no
    /// catch.
    /// </summary>
    public class UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_3 : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Digital inputs are numbered from 0 upwards in declaration order. Each constant is the
        /// key under which the matching DigitalInput is registered in m_DigitalInputList, so the
        /// numbers must stay unique and in this order.
        /// </summary>
        private const uint INITIALISE__DigitalInput__ = 0;
        private const uint DEBUG__DigitalInput__ = 1;
        private const uint PLAY__DigitalInput__ = 2;
        private const uint PAUSE__DigitalInput__ = 3;
        private const uint PLAYPAUSE__DigitalInput__ = 4;
        private const uint SKIP_BACK__DigitalInput__ = 5;
        private const uint SKIP_FWD__DigitalInput__ = 6;
        private const uint MUTE_ON__DigitalInput__ = 7;
        private const uint MUTE_OFF__DigitalInput__ = 8;
        private const uint REPEAT_ALL__DigitalInput__ = 9;
        private const uint REPEAT_TRACK__DigitalInput__ = 10;
        private const uint REPEAT_OFF__DigitalInput__ = 11;
        private const uint SHUFFLE_ON__DigitalInput__ = 12;
        private const uint SHUFFLE_OFF__DigitalInput__ = 13;
        private const uint BROWSE_TOP__DigitalInput__ = 14;
        private const uint BROWSE_BACK__DigitalInput__ = 15;
        private const uint BROWSE_FIRST_PAGE__DigitalInput__ = 16;
        private const uint BROWSE_PREV_PAGE__DigitalInput__ = 17;
        private const uint BROWSE_NEXT_PAGE__DigitalInput__ = 18;
        private const uint BROWSE_LAST_PAGE__DigitalInput__ = 19;
        private const uint PRESETS_SELECT__DigitalInput__ = 20;
        /// <summary>
        /// BROWSE_SELECT is an array of 20 inputs starting at 21, so it occupies numbers 21 through
        /// 40; any digital input added later would have to start at 41.
        /// </summary>
        private const uint BROWSE_SELECT__DigitalInput__ = 21;
        /// <summary>
        /// Analog and serial inputs share one numbering: the seven analog inputs take 0 to 6 and
        /// the four string inputs continue from 7 to 10.
        /// </summary>
        private const uint BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__ = 0;
        private const uint ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__ = 1;
        private const uint BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__ = 2;
        private const uint MENU_SLIDER__POUND____AnalogSerialInput__ = 3;
        private const uint VOLUME__POUND____AnalogSerialInput__ = 4;
        private const uint RECALL_PRESET__POUND____AnalogSerialInput__ = 5;
        private const uint INDEXEDINPUTSELECT__POUND____AnalogSerialInput__ = 6;
        /// <summary>
        /// String inputs carry on from the analog numbering, so a new analog input inserted above
        /// would shift every number from here down.
        /// </summary>
        private const uint NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__ = 7;
        private const uint LANGUAGE_CODE__DOLLAR____AnalogSerialInput__ = 8;
        private const uint CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__ = 9;
        private const uint BROWSE_QUERY__DOLLAR____AnalogSerialInput__ = 10;
        /// <summary>
        /// Digital outputs have their own numbering from 0. The fifteen single outputs take 0 to
        /// 14, and the three 20-wide arrays follow.
        /// </summary>
        private const uint IS_OFFLINE_FB__DigitalOutput__ = 0;
        private const uint IS_BUSY_FB__DigitalOutput__ = 1;
        private const uint IS_PLAYING_FB__DigitalOutput__ = 2;
        private const uint IS_PAUSED_FB__DigitalOutput__ = 3;
        private const uint IS_STOPPED_FB__DigitalOutput__ = 4;
        private const uint IS_STREAMING_FB__DigitalOutput__ = 5;
        private const uint IS_CONNECTING_FB__DigitalOutput__ = 6;
        private const uint VOLUME_IS_FIXED_FB__DigitalOutput__ = 7;
        private const uint MUTE_ON_FB__DigitalOutput__ = 8;
        private const uint MUTE_OFF_FB__DigitalOutput__ = 9;
        private const uint REPEAT_ALL_FB__DigitalOutput__ = 10;
        private const uint REPEAT_TRACK_FB__DigitalOutput__ = 11;
        private const uint REPEAT_OFF_FB__DigitalOutput__ = 12;
        private const uint SHUFFLE_ON_FB__DigitalOutput__ = 13;
        private const uint SHUFFLE_OFF_FB__DigitalOutput__ = 14;
        /// <summary>
        /// Base of a 20-wide array: browse item visibility outputs occupy 15 through 34.
        /// </summary>
        private const uint BROWSE_ITEM_VISIBILITY__DigitalOutput__ = 15;
        /// <summary>
        /// Browse icon visibility outputs start where the previous array ends and occupy 35 through
        /// 54.
        /// </summary>
        private const uint BROWSE_ICON_VISIBILITY__DigitalOutput__ = 35;
        /// <summary>
        /// Input icon visibility outputs occupy 55 through 74.
        /// </summary>
        private const uint INPUT_ICON_VISIBILITY__DigitalOutput__ = 55;
        /// <summary>
        /// Analog and string outputs share one numbering from 0. Analog and string entries are
        /// interleaved, so the title and subtitle strings sit between the menu analogs and the
        /// volume analogs.
        /// </summary>
        private const uint BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__ = 0;
        private const uint PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__ = 1;
        private const uint PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__ = 2;
        private const uint PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__ = 3;
        private const uint MENU_ITEM_COUNT__POUND____AnalogSerialOutput__ = 4;
        private const uint MENU_SLIDER_FB__POUND____AnalogSerialOutput__ = 5;
        private const uint BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__ = 6;
        private const uint BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__ = 7;
        private const uint VOLUME_FB__POUND____AnalogSerialOutput__ = 8;
        private const uint VOLUME_DB_FB__POUND____AnalogSerialOutput__ = 9;
        private const uint CURRENT_SECS_FB__POUND____AnalogSerialOutput__ = 10;
        private const uint TOTAL_SECS_FB__POUND____AnalogSerialOutput__ = 11;
        private const uint PLAYER_NAME__DOLLAR____AnalogSerialOutput__ = 12;
        private const uint PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__ = 13;
        private const uint NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__ = 14;
        private const uint NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__ = 15;
        private const uint NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__ = 16;
        private const uint NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__ = 17;
        private const uint CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__ = 18;
        /// <summary>
        /// First of five 20-wide string output arrays. Browse item labels occupy 19 through 38.
        /// </summary>
        private const uint BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ = 19;
        /// <summary>
        /// Browse icon strings occupy 39 through 58, directly after the item labels.
        /// </summary>
        private const uint BROWSE_ICON__DOLLAR____AnalogSerialOutput__ = 39;
        /// <summary>
        /// Browse info lines occupy 59 through 78.
        /// </summary>
        private const uint BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ = 59;
        /// <summary>
        /// Input name strings occupy 79 through 98.
        /// </summary>
        private const uint INPUT__DOLLAR____AnalogSerialOutput__ = 79;
        /// <summary>
        /// Input icon strings occupy 99 through 118, the last of the output numbers.
        /// </summary>
        private const uint INPUT_ICON__DOLLAR____AnalogSerialOutput__ = 99;
        /// <summary>
        /// Parameters are numbered from 10 rather than 0, in a range separate from the signals;
        /// these five take 10 through 14.
        /// </summary>
        private const uint NAMEORIP__Parameter__ = 10;
        private const uint ZONE__Parameter__ = 11;
        private const uint CRPCPORT__Parameter__ = 12;
        private const uint ADAPTER__Parameter__ = 13;
        private const uint LANGUAGE__Parameter__ = 14;

        /// <summary>
        /// Signal objects for each input, bound to the numbers above in LogosSplusInitialize.
        /// Handlers read their current values through these fields.
        /// </summary>
        private DigitalInput INITIALISE;
        private DigitalInput DEBUG;
        private DigitalInput PLAY;
        private DigitalInput PAUSE;
        private DigitalInput PLAYPAUSE;
        private DigitalInput SKIP_BACK;
        private DigitalInput SKIP_FWD;
        private DigitalInput MUTE_ON;
        private DigitalInput MUTE_OFF;
        private DigitalInput REPEAT_ALL;
        private DigitalInput REPEAT_TRACK;
        private DigitalInput REPEAT_OFF;
        private DigitalInput SHUFFLE_ON;
        private DigitalInput SHUFFLE_OFF;
        private DigitalInput BROWSE_TOP;
        private DigitalInput BROWSE_BACK;
        private DigitalInput BROWSE_FIRST_PAGE;
        private DigitalInput BROWSE_PREV_PAGE;
        private DigitalInput BROWSE_NEXT_PAGE;
        private DigitalInput BROWSE_LAST_PAGE;
        private DigitalInput PRESETS_SELECT;
        /// <summary>
        /// Twenty browse-select buttons share one push handler and one release handler. The handler
        /// finds out which button fired from the event, not from the field.
        /// </summary>
        private InOutArray<DigitalInput> BROWSE_SELECT;
        private AnalogInput BROWSE_PAGE_SIZE__POUND__;
        private AnalogInput ITEM_NUMBER_CURRENT__POUND__;
        private AnalogInput BROWSE_PAGE_CURRENT__POUND__;
        private AnalogInput MENU_SLIDER__POUND__;
        private AnalogInput VOLUME__POUND__;
        private AnalogInput RECALL_PRESET__POUND__;
        private AnalogInput INDEXEDINPUTSELECT__POUND__;
        private StringInput NAMEDINPUTSELECT__DOLLAR__;
        private StringInput LANGUAGE_CODE__DOLLAR__;
        private StringInput CRPC_TO_DEVICE__DOLLAR__;
        private StringInput BROWSE_QUERY__DOLLAR__;
        /// <summary>
        /// Feedback outputs written only by the client callbacks and by FunctionMain. PLAYPAUSE
        /// also reads IS_PLAYING_FB and IS_STREAMING_FB back as the current transport state.
        /// </summary>
        private DigitalOutput IS_OFFLINE_FB;
        private DigitalOutput IS_BUSY_FB;
        private DigitalOutput IS_PLAYING_FB;
        private DigitalOutput IS_PAUSED_FB;
        private DigitalOutput IS_STOPPED_FB;
        private DigitalOutput IS_STREAMING_FB;
        private DigitalOutput IS_CONNECTING_FB;
        private DigitalOutput VOLUME_IS_FIXED_FB;
        private DigitalOutput MUTE_ON_FB;
        private DigitalOutput MUTE_OFF_FB;
        private DigitalOutput REPEAT_ALL_FB;
        private DigitalOutput REPEAT_TRACK_FB;
        private DigitalOutput REPEAT_OFF_FB;
        private DigitalOutput SHUFFLE_ON_FB;
        private DigitalOutput SHUFFLE_OFF_FB;
        /// <summary>
        /// Arrays indexed 1 to 20. The callbacks convert the client's 0-based index by adding 1, so
        /// client index 0 lands in element 1.
        /// </summary>
        private InOutArray<DigitalOutput> BROWSE_ITEM_VISIBILITY;
        private InOutArray<DigitalOutput> BROWSE_ICON_VISIBILITY;
        private InOutArray<DigitalOutput> INPUT_ICON_VISIBILITY;
        private AnalogOutput BROWSE_LIST_SIZE__POUND__;
        private AnalogOutput PAGE_NUMBER_MAX__POUND__;
        private AnalogOutput PAGE_NUMBER_CURRENT__POUND__;
        private AnalogOutput PAGE_ITEM_INDEX__POUND__;
        private AnalogOutput MENU_ITEM_COUNT__POUND__;
        private AnalogOutput MENU_SLIDER_FB__POUND__;
        private StringOutput BROWSE_LIST_TITLE__DOLLAR__;
        private StringOutput BROWSE_LIST_SUBTITLE__DOLLAR__;
        private AnalogOutput VOLUME_FB__POUND__;
        private AnalogOutput VOLUME_DB_FB__POUND__;
        private AnalogOutput CURRENT_SECS_FB__POUND__;
        private AnalogOutput TOTAL_SECS_FB__POUND__;
        private StringOutput PLAYER_NAME__DOLLAR__;
        private StringOutput PLAYER_ICON_URL__DOLLAR__;
        private StringOutput NOW_PLAYING_LINE1__DOLLAR__;
        private StringOutput NOW_PLAYING_LINE2__DOLLAR__;
        private StringOutput NOW_PLAYING_LINE3__DOLLAR__;
        private StringOutput NOW_PLAYING_URL__DOLLAR__;
        private StringOutput CRPC_FROM_DEVICE__DOLLAR__;
        /// <summary>
        /// 1-based string output arrays that make up the visible browse page and input list, filled
        /// one row at a time by ONBROWSEITEMUPDATE and ONINPUTITEMUPDATE.
        /// </summary>
        private InOutArray<StringOutput> BROWSE_ITEM__DOLLAR__;
        private InOutArray<StringOutput> BROWSE_ICON__DOLLAR__;
        private InOutArray<StringOutput> BROWSE_INFO_LINE__DOLLAR__;
        private InOutArray<StringOutput> INPUT__DOLLAR__;
        private InOutArray<StringOutput> INPUT_ICON__DOLLAR__;
        /// <summary>
        /// Module parameters read only by the INITIALISE handler and passed to the client's
        /// Initialise call.
        /// </summary>
        private StringParameter NAMEORIP;
        private UShortParameter ZONE;
        private UShortParameter CRPCPORT;
        private UShortParameter ADAPTER;
        private StringParameter LANGUAGE;
        /// <summary>
        /// The single client instance used for every command and feedback path. It is created in
        /// LogosSimplSharpInitialize, and its callback delegates are assigned in FunctionMain.
        /// </summary>
        private Ultamation.SimplSharp.BluOS.BluOSClient G_BLUOS;
        /// <summary>
        /// 1 while a volume change from the control program is being held back from feedback, 0
        /// otherwise. VOLUME__POUND___OnChange_15 sets it, VOLUMEFBWAIT_CallbackFn clears it, and
        /// ONUPDATEDEVICEVOLUME reads it.
        /// </summary>
        private ushort G_VOLUMEFBBLOCK;
        /// <summary>
        /// Most recent volume reported by the client, stored even while feedback is blocked, so the
        /// value can be released once the block ends.
        /// </summary>
        private ushort G_LASTVOLUMEFB;
        /// <summary>
        /// Delegate for the "VOLUMEFBWAIT" timer. It is built once in LogosSplusInitialize and
        /// passed to CreateWait on every volume change.
        /// </summary>
        private WaitFunction VOLUMEFBWAIT_Callback;
        /// <summary>
        /// Holds the module's NVRAM structure, which declares no fields, assigned to the base NVRAM
        /// property at the end of LogosSplusInitialize.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;

        /// <summary>
        /// Push handler for INITIALISE. It hands the client the connection settings taken from the
        /// five parameters.
        /// </summary>
        object INITIALISE_OnPush_0(object __EventInfo__)
        { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 165;
                // Argument order is port, adapter, name or address, zone, language, which does not
                // match the parameter numbering. Any change must follow the client's Initialise
                // signature. The string parameters are converted to plain strings before the call.
                G_BLUOS.@Initialise( CRPCPORT.Value ,  ADAPTER.Value ,  ((CrestronString)NAMEORIP).ToSimplSharpString() ,  ZONE.Value ,  ((CrestronString)LANGUAGE).ToSimplSharpString() ) ;
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            // Event handlers return the module object. Exceptions thrown above are passed to
            // ObjectCatchHandler instead of escaping to the signal framework.
            return this;
            
        }
        
    /// <summary>
    /// Push handler for DEBUG. Debug output is switched on for as long as the input is held.
    /// </summary>
    object DEBUG_OnPush_1(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 167;
            // Enables client debugging with 1 before listing devices, so that the listing runs
            // with debugging already on.
            G_BLUOS.@Debug( (ushort)( ((ushort) 1))) ;
            __context__.SourceCodeLine = 167;
            // Asks the client to list the devices it has discovered. This is done once per press,
            // not continuously.
            G_BLUOS.@ListDiscoveredDevices() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Release handler for DEBUG. It turns client debugging back off with 0, so debug lasts exactly
/// from push to release.
/// </summary>
object DEBUG_OnRelease_2(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 168;
            G_BLUOS.@Debug( (ushort)( ((ushort) 0))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that sends a play command, whatever the current state.
/// </summary>
object PLAY_OnPush_3(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 170;
            G_BLUOS.@DirectPlay() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that sends a pause command, whatever the current state.
/// </summary>
object PAUSE_OnPush_4(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 171;
            G_BLUOS.@DirectPause() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Toggle handler. It picks pause or play from the state last reported through ONUPDATEDEVICESTATE,
/// not from a fresh query.
/// </summary>
object PLAYPAUSE_OnPush_5(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 173;
            // Pauses when the last reported state was playing (1) or streaming (4). For paused,
            // stopped, connecting or no state yet, it plays. If two presses arrive before the
            // device reports its new state, both send the same command.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( ( IS_PLAYING_FB  .Value)  ) || Functions.TestForTrue  ( ( IS_STREAMING_FB  .Value)  ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 173;
                G_BLUOS.@DirectPause() ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 173;
                G_BLUOS.@DirectPlay() ; 
                }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that sends a skip-back command.
/// </summary>
object SKIP_BACK_OnPush_6(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 174;
            G_BLUOS.@DirectSkipBack() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that sends a skip-forward command.
/// </summary>
object SKIP_FWD_OnPush_7(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 175;
            G_BLUOS.@DirectSkipFwd() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that mutes with 1. Mute feedback changes only when the client reports back through
/// ONUPDATEDEVICEMUTE.
/// </summary>
object MUTE_ON_OnPush_8(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 177;
            G_BLUOS.@DirectMute( (ushort)( ((ushort) 1))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that unmutes with 0.
/// </summary>
object MUTE_OFF_OnPush_9(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 178;
            G_BLUOS.@DirectMute( (ushort)( ((ushort) 0))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Repeat codes are 0 for all, 1 for track and 2 for off. ONUPDATEDEVICEREPEAT decodes the same
/// three values, so the codes must stay in step.
/// </summary>
object REPEAT_ALL_OnPush_10(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 180;
            G_BLUOS.@DirectRepeat( (ushort)( ((ushort) 0))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends repeat code 1, which maps back to REPEAT_TRACK_FB.
/// </summary>
object REPEAT_TRACK_OnPush_11(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 181;
            G_BLUOS.@DirectRepeat( (ushort)( ((ushort) 1))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends repeat code 2, which maps back to REPEAT_OFF_FB.
/// </summary>
object REPEAT_OFF_OnPush_12(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 182;
            G_BLUOS.@DirectRepeat( (ushort)( ((ushort) 2))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that turns shuffle on with 1. ONUPDATEDEVICESHUFFLE uses the same 1/0 meaning.
/// </summary>
object SHUFFLE_ON_OnPush_13(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 184;
            G_BLUOS.@DirectShuffle( (ushort)( ((ushort) 1))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that turns shuffle off with 0.
/// </summary>
object SHUFFLE_OFF_OnPush_14(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 185;
            G_BLUOS.@DirectShuffle( (ushort)( ((ushort) 0))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Runs when the volume block timer expires. It ends the hold-off and publishes the latest volume
/// the device reported during it.
/// </summary>
public void VOLUMEFBWAIT_CallbackFn( object stateInfo )
{
    try
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        // Takes this wait off the module's list of pending waits before doing its work.
        __LocalWait__.RemoveFromList();
        
        __context__.SourceCodeLine = 191;
        // Clears the block first, so that any volume report arriving from here on goes straight to
        // VOLUME_FB__POUND__.
        G_VOLUMEFBBLOCK = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 192;
        // Writes only if the held value differs from what is already output. Example: output 30,
        // user drags to 50, and the device reports 40 then 50 during the block. VOLUME_FB stays 30
        // until here, then becomes 50.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( (VOLUME_FB__POUND__ .Value != G_LASTVOLUMEFB ))  ) ) ) 
            {
            __context__.SourceCodeLine = 194;
            VOLUME_FB__POUND__ .Value = (ushort) ( G_LASTVOLUMEFB ) ; 
            }
        
        
    }
        
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Starts the named half-second volume timer. The caller has already set the block flag and
/// cancelled any running timer of the same name.
/// </summary>
private void BLOCKVOLUMEFB ( SplusExecutionContext __context__ ) 
    { 
    __context__.SourceCodeLine = 189;
    // Wait time is in hundredths of a second, so 50 gives half a second from the last volume
    // change until VOLUMEFBWAIT_CallbackFn runs.
    CreateWait ( "VOLUMEFBWAIT" , 50 , VOLUMEFBWAIT_Callback ) ;
    
    } 
    
/// <summary>
/// Analog change handler for VOLUME. It sends the new level and suppresses device volume feedback
/// until changes have been quiet for half a second, so a moving slider is not pulled back by late
/// reports.
/// </summary>
object VOLUME__POUND___OnChange_15(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 201;
        // The command is sent at once on every change; only the feedback is delayed.
        G_BLUOS.@DirectVolume( (ushort)( VOLUME__POUND__ .@UshortValue) ) ;
        __context__.SourceCodeLine = 202;
        // Raising the block before the timer restarts means any report arriving between here and
        // the timer expiring only updates G_LASTVOLUMEFB.
        G_VOLUMEFBBLOCK = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 203;
        // Cancelling first restarts the half-second window from the newest change. A slider moved
        // for two seconds therefore keeps feedback blocked until half a second after it stops.
        CancelWait( "VOLUMEFBWAIT" ) ; 
        __context__.SourceCodeLine = 204;
        BLOCKVOLUMEFB (  __context__  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Analog change handler that recalls the preset whose number is on RECALL_PRESET. It runs on every
/// change of the value, so setting the same number twice in a row triggers only once.
/// </summary>
object RECALL_PRESET__POUND___OnChange_16(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 207;
        G_BLUOS.@RecallPreset( (ushort)( RECALL_PRESET__POUND__ .@UshortValue) ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Serial change handler that passes each string arriving on CRPC_TO_DEVICE to the client as an
/// incoming CRPC message. Replies come back through CRPCMESSAGEOUTCALLBACK.
/// </summary>
object CRPC_TO_DEVICE__DOLLAR___OnChange_17(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 209;
        G_BLUOS.@CrpcMessageIn( ((CrestronString)CRPC_TO_DEVICE__DOLLAR__).ToSimplSharpString() ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Serial change handler that passes the new language code to the client. The input holds at most 4
/// characters, as set in LogosSplusInitialize.
/// </summary>
object LANGUAGE_CODE__DOLLAR___OnChange_18(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 211;
        G_BLUOS.@SetLanguage( ((CrestronString)LANGUAGE_CODE__DOLLAR__).ToSimplSharpString() ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Client callback carrying an outgoing CRPC message. It copies the message onto the
/// CRPC_FROM_DEVICE output.
/// </summary>
public void CRPCMESSAGEOUTCALLBACK ( SimplSharpString CRPCOUT ) 
    { 
    // Working string of capacity 255 in ASCII encoding. A new one is built on each call, so no
    // state carries over between messages.
    CrestronString CRPCOUT__SAFE;  CRPCOUT__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 216;
        // Converts the client's string into the module's string type before it is driven onto the
        // output.
        CRPCOUT__SAFE = (CrestronString)CRPCOUT.ToString() ; 
        __context__.SourceCodeLine = 217;
        CRPC_FROM_DEVICE__DOLLAR__  .UpdateValue ( CRPCOUT__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for connection state. It inverts the reported status onto IS_OFFLINE_FB.
/// </summary>
public void ONUPDATECONNECTIONSTATUS ( ushort STATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 220;
        // STATUS 1 gives 0 (online) and STATUS 0 gives 1 (offline). FunctionMain sets the output
        // to 1 beforehand, so it reads offline until the first report.
        IS_OFFLINE_FB  .Value = (ushort) ( (1 - STATUS) ) ; 
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback signalling that device details have changed. The STATE argument is not read; the
/// name and icon address are pulled from the client's properties instead.
/// </summary>
public void ONUPDATEDEVICEINFO ( ushort STATE ) 
    { 
    CrestronString _LOCAL_STR__;
    _LOCAL_STR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 225;
        // Reads SpPlayerName from the client when this callback runs, so the output shows whatever
        // the client holds at that moment.
        _LOCAL_STR__  = (CrestronString)G_BLUOS.@SpPlayerName.ToString() ; 
        __context__.SourceCodeLine = 226;
        PLAYER_NAME__DOLLAR__  .UpdateValue ( _LOCAL_STR__  ) ; 
        __context__.SourceCodeLine = 227;
        // The same working string is reused for the icon address once the name has been sent out.
        _LOCAL_STR__  = (CrestronString)G_BLUOS.@SpPlayerIconUrl.ToString() ; 
        __context__.SourceCodeLine = 228;
        PLAYER_ICON_URL__DOLLAR__  .UpdateValue ( _LOCAL_STR__  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for transport state. It decodes one state number into five exclusive outputs.
/// </summary>
public void ONUPDATEDEVICESTATE ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 233;
        // Mapping is 1 playing, 2 paused, 3 stopped, 4 streaming, 5 connecting. For STATE 2 only
        // IS_PAUSED_FB goes high; 0 or any value above 5 leaves all five low.
        IS_PLAYING_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 1 ) ) ; 
        __context__.SourceCodeLine = 234;
        IS_PAUSED_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 2 ) ) ; 
        __context__.SourceCodeLine = 235;
        IS_STOPPED_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 3 ) ) ; 
        __context__.SourceCodeLine = 236;
        IS_STREAMING_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 4 ) ) ; 
        __context__.SourceCodeLine = 237;
        IS_CONNECTING_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 5 ) ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for device volume. It records every report and passes it through only while no
/// local volume change is being held back.
/// </summary>
public void ONUPDATEDEVICEVOLUME ( ushort VAL ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 242;
        // Stored before the block test, so the latest report is kept even while blocked and can be
        // published by VOLUMEFBWAIT_CallbackFn.
        G_LASTVOLUMEFB = (ushort) ( VAL ) ; 
        __context__.SourceCodeLine = 243;
        // With the block at 0, feedback follows the device immediately. With it at 1, the output
        // keeps its previous value until the timer releases it.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( G_VOLUMEFBBLOCK == 0 ))  ) ) 
            {
            __context__.SourceCodeLine = 245;
            VOLUME_FB__POUND__  .Value = (ushort) ( VAL ) ; 
            }
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback copying the device's volume in decibels straight onto VOLUME_DB_FB as an
/// unsigned value. It is not subject to the volume block.
/// </summary>
public void ONUPDATEDEVICEVOLUMEDB ( ushort VAL ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 248;
        VOLUME_DB_FB__POUND__  .Value = (ushort) ( VAL ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that mirrors the client's fixed-volume flag onto VOLUME_IS_FIXED_FB unchanged.
/// </summary>
public void ONUPDATEDEVICEVOLUMEFIXED ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 249;
        VOLUME_IS_FIXED_FB  .Value = (ushort) ( STATE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for mute. It drives a complementary pair: STATE 1 gives ON=1 and OFF=0, STATE 0
/// gives ON=0 and OFF=1.
/// </summary>
public void ONUPDATEDEVICEMUTE ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 250;
        MUTE_ON_FB  .Value = (ushort) ( STATE ) ; 
        __context__.SourceCodeLine = 250;
        MUTE_OFF_FB  .Value = (ushort) ( (1 - STATE) ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that decodes the repeat code into three exclusive outputs, using the same 0 all,
/// 1 track, 2 off meaning the repeat handlers send.
/// </summary>
public void ONUPDATEDEVICEREPEAT ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 253;
        REPEAT_ALL_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 0 ) ) ; 
        __context__.SourceCodeLine = 254;
        REPEAT_TRACK_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 1 ) ) ; 
        __context__.SourceCodeLine = 255;
        REPEAT_OFF_FB  .Value = (ushort) ( Functions.BoolToInt ( STATE == 2 ) ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for shuffle. It drives a complementary pair the same way as mute: 1 turns ON
/// high, 0 turns OFF high.
/// </summary>
public void ONUPDATEDEVICESHUFFLE ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 258;
        SHUFFLE_ON_FB  .Value = (ushort) ( STATE ) ; 
        __context__.SourceCodeLine = 258;
        SHUFFLE_OFF_FB  .Value = (ushort) ( (1 - STATE) ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback copying playback position onto CURRENT_SECS_FB as a 16-bit count.
/// </summary>
public void ONUPDATEDEVICEPOSITION ( ushort VAL ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 259;
        CURRENT_SECS_FB__POUND__  .Value = (ushort) ( VAL ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback copying track length onto TOTAL_SECS_FB as a 16-bit count.
/// </summary>
public void ONUPDATEDEVICELENGTH ( ushort VAL ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 260;
        TOTAL_SECS_FB__POUND__  .Value = (ushort) ( VAL ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for the first now-playing text line. It copies the string into a 255-character
/// ASCII buffer before updating the output.
/// </summary>
public void ONUPDATEDEVICELINE1 ( SimplSharpString STR ) 
    { 
    CrestronString STR__SAFE;  STR__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 262;
        STR__SAFE = (CrestronString)STR.ToString() ; 
        __context__.SourceCodeLine = 262;
        NOW_PLAYING_LINE1__DOLLAR__  .UpdateValue ( STR__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
public void ONUPDATEDEVICELINE2 ( SimplSharpString STR ) 
    { 
    CrestronString STR__SAFE;  STR__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 263;
        STR__SAFE = (CrestronString)STR.ToString() ; 
        __context__.SourceCodeLine = 263;
        NOW_PLAYING_LINE2__DOLLAR__  .UpdateValue ( STR__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
public void ONUPDATEDEVICELINE3 ( SimplSharpString STR ) 
    { 
    CrestronString STR__SAFE;  STR__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 264;
        STR__SAFE = (CrestronString)STR.ToString() ; 
        __context__.SourceCodeLine = 264;
        NOW_PLAYING_LINE3__DOLLAR__  .UpdateValue ( STR__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for the now-playing address string, copied through the same 255-character
/// buffer.
/// </summary>
public void ONUPDATEDEVICEURL ( SimplSharpString STR ) 
    { 
    CrestronString STR__SAFE;  STR__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 265;
        STR__SAFE = (CrestronString)STR.ToString() ; 
        __context__.SourceCodeLine = 265;
        NOW_PLAYING_URL__DOLLAR__  .UpdateValue ( STR__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Writes one browse label at client index IDX, shifted by one for the 1-based array. IDX 0 goes to
/// element 1 and IDX 19 to element 20.
/// </summary>
public void ONUPDATELISTLINE ( ushort IDX , SimplSharpString STR ) 
    { 
    CrestronString STR__SAFE;  STR__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 267;
        STR__SAFE = (CrestronString)STR.ToString() ; 
        __context__.SourceCodeLine = 267;
        BROWSE_ITEM__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( STR__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Analog change handler that sends the wanted number of rows per browse page to the client.
/// </summary>
object BROWSE_PAGE_SIZE__POUND___OnChange_19(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 271;
        G_BLUOS.@BrowsePageSize( (ushort)( BROWSE_PAGE_SIZE__POUND__ .@UshortValue) ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Analog change handler that jumps to the page number on BROWSE_PAGE_CURRENT. The resulting page
/// comes back through ONCURRENTPAGEINDEXUPDATED.
/// </summary>
object BROWSE_PAGE_CURRENT__POUND___OnChange_20(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 272;
        G_BLUOS.@BrowseToPage( (ushort)( BROWSE_PAGE_CURRENT__POUND__ .@UshortValue) ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Analog change handler that passes the menu slider position to the client for scrolling. Its
/// feedback comes back through ONMENUSLIDERUPDATED on a separate output.
/// </summary>
object MENU_SLIDER__POUND___OnChange_21(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 273;
        G_BLUOS.@BrowseScroll( (ushort)( MENU_SLIDER__POUND__ .@UshortValue) ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Analog change handler that selects an input by its number.
/// </summary>
object INDEXEDINPUTSELECT__POUND___OnChange_22(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 274;
        G_BLUOS.@InputSelect( (ushort)( INDEXEDINPUTSELECT__POUND__ .@UshortValue) ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Serial change handler that selects an input by name. The string input holds up to 32 characters.
/// </summary>
object NAMEDINPUTSELECT__DOLLAR___OnChange_23(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 275;
        G_BLUOS.@InputSelectByName( ((CrestronString)NAMEDINPUTSELECT__DOLLAR__).ToSimplSharpString() ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Push handler that returns browsing to the top level.
/// </summary>
object BROWSE_TOP_OnPush_24(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 277;
            G_BLUOS.@BrowseTop() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that moves browsing back one level.
/// </summary>
object BROWSE_BACK_OnPush_25(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 278;
            G_BLUOS.@BrowseBack() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler for the previous browse page. Paging is left to the client; this module keeps no
/// page counter.
/// </summary>
object BROWSE_PREV_PAGE_OnPush_26(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 280;
            G_BLUOS.@BrowsePrevPage() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler for the next browse page.
/// </summary>
object BROWSE_NEXT_PAGE_OnPush_27(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 281;
            G_BLUOS.@BrowseNextPage() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that goes to page 1 through the same call BROWSE_PAGE_CURRENT uses.
/// </summary>
object BROWSE_FIRST_PAGE_OnPush_28(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 283;
            G_BLUOS.@BrowseToPage( (ushort)( ((ushort) 1))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that asks the client for page 100 through the same page call.
/// </summary>
object BROWSE_LAST_PAGE_OnPush_29(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 284;
            G_BLUOS.@BrowseToPage( (ushort)( ((ushort) 100))) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Push handler that opens the preset menu in the browser.
/// </summary>
object PRESETS_SELECT_OnPush_30(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 286;
            G_BLUOS.@SelectPresetMenu() ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Shared push handler for all 20 BROWSE_SELECT buttons. It turns the 1-based button into the
/// client's 0-based row and reports a press.
/// </summary>
object BROWSE_SELECT_OnPush_31(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                ushort __push_index__ = 0;
            
            __context__.SourceCodeLine = 291;
            // GetLastModifiedArrayIndex returns the 1-based element of the array that raised this
            // event.
            __push_index__ = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__) ); 
            __context__.SourceCodeLine = 292;
            // Sends row index minus one with state 1 (pressed). Example: pressing button 3 calls
            // BrowseSelect(2, 1).
            G_BLUOS.@BrowseSelect( (ushort)( (__push_index__ - 1) ) , (ushort)( ((ushort) 1)) ) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Shared release handler for the same 20 buttons. It repeats the index conversion and reports
/// state 0, so the client sees both edges of each press.
/// </summary>
object BROWSE_SELECT_OnRelease_32(object __EventInfo__)
    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                ushort __push_index__ = 0;
            
            __context__.SourceCodeLine = 298;
            __push_index__ = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__) ); 
            __context__.SourceCodeLine = 299;
            // Button 3 released becomes BrowseSelect(2, 0), matching the row used on push.
            G_BLUOS.@BrowseSelect( (ushort)( (__push_index__ - 1) ) , (ushort)( ((ushort) 0)) ) ;
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Serial change handler that sends the text on BROWSE_QUERY, up to 255 characters, to the client
/// as a browse search.
/// </summary>
object BROWSE_QUERY__DOLLAR___OnChange_33(object __EventInfo__)
{ Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 302;
        G_BLUOS.@BrowseQuery( ((CrestronString)BROWSE_QUERY__DOLLAR__).ToSimplSharpString() ) ;
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Client callback for one browse row. It writes label, icon address and info line to the same
/// 1-based slot of three parallel arrays.
/// </summary>
public void ONBROWSEITEMUPDATE ( ushort IDX , SimplSharpString LABEL , SimplSharpString URL , SimplSharpString INFO ) 
    { 
    CrestronString LABEL__SAFE;  LABEL__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    CrestronString URL__SAFE;  URL__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    CrestronString INFO__SAFE;  INFO__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 310;
        LABEL__SAFE = (CrestronString)LABEL.ToString() ; 
        __context__.SourceCodeLine = 311;
        URL__SAFE = (CrestronString)URL.ToString() ; 
        __context__.SourceCodeLine = 312;
        INFO__SAFE = (CrestronString)INFO.ToString() ; 
        __context__.SourceCodeLine = 314;
        // All three arrays use IDX + 1, so a row's label, icon and info always stay in the same
        // slot. Client IDX 4 fills element 5 of each.
        BROWSE_ITEM__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( LABEL__SAFE  ) ; 
        __context__.SourceCodeLine = 315;
        BROWSE_ICON__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( URL__SAFE  ) ; 
        __context__.SourceCodeLine = 316;
        BROWSE_INFO_LINE__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( INFO__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback for one input-list row. It writes the label and icon address to slot IDX + 1 of
/// the two input arrays; the INFO argument is not written anywhere.
/// </summary>
public void ONINPUTITEMUPDATE ( ushort IDX , SimplSharpString LABEL , SimplSharpString URL , SimplSharpString INFO ) 
    { 
    CrestronString LABEL__SAFE;  LABEL__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    CrestronString URL__SAFE;  URL__SAFE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 324;
        LABEL__SAFE = (CrestronString)LABEL.ToString() ; 
        __context__.SourceCodeLine = 325;
        URL__SAFE = (CrestronString)URL.ToString() ; 
        __context__.SourceCodeLine = 327;
        INPUT__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( LABEL__SAFE  ) ; 
        __context__.SourceCodeLine = 328;
        INPUT_ICON__DOLLAR__ [ (IDX + 1) ]  .UpdateValue ( URL__SAFE  ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that shows or hides browse row IDX + 1 using the 0/1 STATE.
/// </summary>
public void ONMENUITEMVISIBILITYUPDATE ( ushort IDX , ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 331;
        BROWSE_ITEM_VISIBILITY[ (IDX + 1) ]  .Value = (ushort) ( STATE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that shows or hides the icon of browse row IDX + 1.
/// </summary>
public void ONMENUICONVISIBILITYUPDATE ( ushort IDX , ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 332;
        BROWSE_ICON_VISIBILITY[ (IDX + 1) ]  .Value = (ushort) ( STATE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that shows or hides the icon of input row IDX + 1.
/// </summary>
public void ONINPUTICONVISIBILITYUPDATE ( ushort IDX , ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 333;
        INPUT_ICON_VISIBILITY[ (IDX + 1) ]  .Value = (ushort) ( STATE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that publishes the current browse page number.
/// </summary>
public void ONCURRENTPAGEINDEXUPDATED ( ushort VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 335;
        PAGE_NUMBER_CURRENT__POUND__  .Value = (ushort) ( VALUE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that publishes how many browse pages exist.
/// </summary>
public void ONPAGECOUNTUPDATED ( ushort VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 336;
        PAGE_NUMBER_MAX__POUND__  .Value = (ushort) ( VALUE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that publishes the index of the current item within the page, as reported by the
/// client.
/// </summary>
public void ONCURRENTPAGEITEMINDEXUPDATED ( ushort VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 337;
        PAGE_ITEM_INDEX__POUND__  .Value = (ushort) ( VALUE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that publishes the number of items in the current menu.
/// </summary>
public void ONMENUITEMCOUNTUPDATED ( ushort VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 338;
        MENU_ITEM_COUNT__POUND__  .Value = (ushort) ( VALUE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that publishes the slider position on MENU_SLIDER_FB. It is separate from the
/// MENU_SLIDER input, so the client's value does not feed back into the handler.
/// </summary>
public void ONMENUSLIDERUPDATED ( ushort VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 339;
        MENU_SLIDER_FB__POUND__  .Value = (ushort) ( VALUE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that writes the browse list title, converting the client string directly without
/// a fixed-size buffer.
/// </summary>
public void ONTITLEUPDATED ( SimplSharpString VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 341;
        BROWSE_LIST_TITLE__DOLLAR__  .UpdateValue ( VALUE.ToString() ) ; 
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that writes the browse list subtitle the same way as the title.
/// </summary>
public void ONSUBTITLEUPDATED ( SimplSharpString VALUE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 342;
        BROWSE_LIST_SUBTITLE__DOLLAR__  .UpdateValue ( VALUE.ToString() ) ; 
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Client callback that reflects the browser's menu state on IS_BUSY_FB unchanged.
/// </summary>
public void ONMENUSTATEUPDATED ( ushort STATE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 344;
        IS_BUSY_FB  .Value = (ushort) ( STATE ) ;
    }
    finally { ObjectFinallyHandler(); }
    
    }
    
/// <summary>
/// Start-up routine that sets the initial offline flag, prepares the browser and registers every
/// callback method with the client. Until this runs, client events have nowhere to go.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 352;
        // Starts as offline, so outputs read disconnected until ONUPDATECONNECTIONSTATUS reports
        // otherwise.
        IS_OFFLINE_FB  .Value = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 353;
        // Browser set-up is asked for before any callback is assigned, so anything it reports
        // during this call does not reach these outputs.
        G_BLUOS.@InitialiseBrowser() ; 
        __context__.SourceCodeLine = 356;
        // Each assignment binds one client delegate to one method of this class. A callback that
        // is left unassigned means the matching output never changes.
        G_BLUOS.UpdateConnectionState = ONUPDATECONNECTIONSTATUS; 
        __context__.SourceCodeLine = 359;
        // Outgoing CRPC messages reach CRPC_FROM_DEVICE only after this assignment.
        G_BLUOS.CrpcMessageOut = CRPCMESSAGEOUTCALLBACK; 
        __context__.SourceCodeLine = 362;
        G_BLUOS.UpdateDeviceInfo = ONUPDATEDEVICEINFO; 
        __context__.SourceCodeLine = 363;
        G_BLUOS.UpdateDeviceState = ONUPDATEDEVICESTATE; 
        __context__.SourceCodeLine = 365;
        // Volume goes through ONUPDATEDEVICEVOLUME, which applies the feedback hold-off, unlike
        // the dB and fixed-volume callbacks that write straight through.
        G_BLUOS.UpdateDeviceVolume = ONUPDATEDEVICEVOLUME; 
        __context__.SourceCodeLine = 366;
        G_BLUOS.UpdateDeviceVolumeDb = ONUPDATEDEVICEVOLUMEDB; 
        __context__.SourceCodeLine = 367;
        G_BLUOS.UpdateDeviceVolumeFixed = ONUPDATEDEVICEVOLUMEFIXED; 
        __context__.SourceCodeLine = 368;
        G_BLUOS.UpdateDeviceMute = ONUPDATEDEVICEMUTE; 
        __context__.SourceCodeLine = 370;
        G_BLUOS.UpdateDeviceRepeat = ONUPDATEDEVICEREPEAT; 
        __context__.SourceCodeLine = 371;
        G_BLUOS.UpdateDeviceShuffle = ONUPDATEDEVICESHUFFLE; 
        __context__.SourceCodeLine = 372;
        G_BLUOS.UpdateDevicePosition = ONUPDATEDEVICEPOSITION; 
        __context__.SourceCodeLine = 373;
        G_BLUOS.UpdateDeviceLength = ONUPDATEDEVICELENGTH; 
        __context__.SourceCodeLine = 375;
        G_BLUOS.UpdateDeviceLine1 = ONUPDATEDEVICELINE1; 
        __context__.SourceCodeLine = 376;
        G_BLUOS.UpdateDeviceLine2 = ONUPDATEDEVICELINE2; 
        __context__.SourceCodeLine = 377;
        G_BLUOS.UpdateDeviceLine3 = ONUPDATEDEVICELINE3; 
        __context__.SourceCodeLine = 378;
        G_BLUOS.UpdateDeviceUrl = ONUPDATEDEVICEURL; 
        __context__.SourceCodeLine = 381;
        // Browse and input rows are delivered by index; the callbacks do the 0-to-1-based shift.
        G_BLUOS.BrowseItemUpdate = ONBROWSEITEMUPDATE; 
        __context__.SourceCodeLine = 382;
        G_BLUOS.InputItemUpdate = ONINPUTITEMUPDATE; 
        __context__.SourceCodeLine = 385;
        G_BLUOS.CurrentPageIndexUpdated = ONCURRENTPAGEINDEXUPDATED; 
        __context__.SourceCodeLine = 386;
        G_BLUOS.PageCountUpdated = ONPAGECOUNTUPDATED; 
        __context__.SourceCodeLine = 387;
        G_BLUOS.CurrentPageItemIndexUpdated = ONCURRENTPAGEITEMINDEXUPDATED; 
        __context__.SourceCodeLine = 388;
        G_BLUOS.MenuItemCountUpdated = ONMENUITEMCOUNTUPDATED; 
        __context__.SourceCodeLine = 389;
        G_BLUOS.MenuSliderUpdated = ONMENUSLIDERUPDATED; 
        __context__.SourceCodeLine = 391;
        // The three visibility callbacks use the same IDX + 1 mapping as the row text callbacks,
        // so visibility and text line up slot by slot.
        G_BLUOS.MenuItemVisibilityUpdate = ONMENUITEMVISIBILITYUPDATE; 
        __context__.SourceCodeLine = 392;
        G_BLUOS.MenuIconVisibilityUpdate = ONMENUICONVISIBILITYUPDATE; 
        __context__.SourceCodeLine = 393;
        G_BLUOS.InputIconVisibilityUpdate = ONINPUTICONVISIBILITYUPDATE; 
        __context__.SourceCodeLine = 395;
        G_BLUOS.TitleUpdated = ONTITLEUPDATED; 
        __context__.SourceCodeLine = 396;
        G_BLUOS.SubtitleUpdated = ONSUBTITLEUPDATED; 
        __context__.SourceCodeLine = 398;
        // Last registration. Any exception during set-up goes to ObjectCatchHandler, and later
        // assignments are then skipped.
        G_BLUOS.MenuStateUpdated = ONMENUSTATEUPDATED; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
    
/// <summary>
/// Builds every signal object, registers each one in its framework list under its numeric constant,
/// then attaches the event handlers. Signals must exist before handlers are added to them.
/// </summary>
public override void LogosSplusInitialize()
{
    // The NVRAM structure is created first and published to the base class at the very end.
    _SplusNVRAM = new SplusNVRAM( this );
    
    INITIALISE = new Crestron.Logos.SplusObjects.DigitalInput( INITIALISE__DigitalInput__, this );
    m_DigitalInputList.Add( INITIALISE__DigitalInput__, INITIALISE );
    
    DEBUG = new Crestron.Logos.SplusObjects.DigitalInput( DEBUG__DigitalInput__, this );
    m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
    
    PLAY = new Crestron.Logos.SplusObjects.DigitalInput( PLAY__DigitalInput__, this );
    m_DigitalInputList.Add( PLAY__DigitalInput__, PLAY );
    
    PAUSE = new Crestron.Logos.SplusObjects.DigitalInput( PAUSE__DigitalInput__, this );
    m_DigitalInputList.Add( PAUSE__DigitalInput__, PAUSE );
    
    PLAYPAUSE = new Crestron.Logos.SplusObjects.DigitalInput( PLAYPAUSE__DigitalInput__, this );
    m_DigitalInputList.Add( PLAYPAUSE__DigitalInput__, PLAYPAUSE );
    
    SKIP_BACK = new Crestron.Logos.SplusObjects.DigitalInput( SKIP_BACK__DigitalInput__, this );
    m_DigitalInputList.Add( SKIP_BACK__DigitalInput__, SKIP_BACK );
    
    SKIP_FWD = new Crestron.Logos.SplusObjects.DigitalInput( SKIP_FWD__DigitalInput__, this );
    m_DigitalInputList.Add( SKIP_FWD__DigitalInput__, SKIP_FWD );
    
    MUTE_ON = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_ON__DigitalInput__, this );
    m_DigitalInputList.Add( MUTE_ON__DigitalInput__, MUTE_ON );
    
    MUTE_OFF = new Crestron.Logos.SplusObjects.DigitalInput( MUTE_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( MUTE_OFF__DigitalInput__, MUTE_OFF );
    
    REPEAT_ALL = new Crestron.Logos.SplusObjects.DigitalInput( REPEAT_ALL__DigitalInput__, this );
    m_DigitalInputList.Add( REPEAT_ALL__DigitalInput__, REPEAT_ALL );
    
    REPEAT_TRACK = new Crestron.Logos.SplusObjects.DigitalInput( REPEAT_TRACK__DigitalInput__, this );
    m_DigitalInputList.Add( REPEAT_TRACK__DigitalInput__, REPEAT_TRACK );
    
    REPEAT_OFF = new Crestron.Logos.SplusObjects.DigitalInput( REPEAT_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( REPEAT_OFF__DigitalInput__, REPEAT_OFF );
    
    SHUFFLE_ON = new Crestron.Logos.SplusObjects.DigitalInput( SHUFFLE_ON__DigitalInput__, this );
    m_DigitalInputList.Add( SHUFFLE_ON__DigitalInput__, SHUFFLE_ON );
    
    SHUFFLE_OFF = new Crestron.Logos.SplusObjects.DigitalInput( SHUFFLE_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( SHUFFLE_OFF__DigitalInput__, SHUFFLE_OFF );
    
    BROWSE_TOP = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_TOP__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_TOP__DigitalInput__, BROWSE_TOP );
    
    BROWSE_BACK = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_BACK__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_BACK__DigitalInput__, BROWSE_BACK );
    
    BROWSE_FIRST_PAGE = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_FIRST_PAGE__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_FIRST_PAGE__DigitalInput__, BROWSE_FIRST_PAGE );
    
    BROWSE_PREV_PAGE = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_PREV_PAGE__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_PREV_PAGE__DigitalInput__, BROWSE_PREV_PAGE );
    
    BROWSE_NEXT_PAGE = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_NEXT_PAGE__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_NEXT_PAGE__DigitalInput__, BROWSE_NEXT_PAGE );
    
    BROWSE_LAST_PAGE = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_LAST_PAGE__DigitalInput__, this );
    m_DigitalInputList.Add( BROWSE_LAST_PAGE__DigitalInput__, BROWSE_LAST_PAGE );
    
    PRESETS_SELECT = new Crestron.Logos.SplusObjects.DigitalInput( PRESETS_SELECT__DigitalInput__, this );
    m_DigitalInputList.Add( PRESETS_SELECT__DigitalInput__, PRESETS_SELECT );
    
    // The 20 buttons are numbered 21 to 40 and all passed the array's base number as a second
    // argument, which groups them as one array. Element i+1 gets number 21+i.
    BROWSE_SELECT = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_SELECT[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( BROWSE_SELECT__DigitalInput__ + i, BROWSE_SELECT__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_SELECT__DigitalInput__ + i, BROWSE_SELECT[i+1] );
    }
    
    IS_OFFLINE_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_OFFLINE_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_OFFLINE_FB__DigitalOutput__, IS_OFFLINE_FB );
    
    IS_BUSY_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_BUSY_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_BUSY_FB__DigitalOutput__, IS_BUSY_FB );
    
    IS_PLAYING_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_PLAYING_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_PLAYING_FB__DigitalOutput__, IS_PLAYING_FB );
    
    IS_PAUSED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_PAUSED_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_PAUSED_FB__DigitalOutput__, IS_PAUSED_FB );
    
    IS_STOPPED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_STOPPED_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_STOPPED_FB__DigitalOutput__, IS_STOPPED_FB );
    
    IS_STREAMING_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_STREAMING_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_STREAMING_FB__DigitalOutput__, IS_STREAMING_FB );
    
    IS_CONNECTING_FB = new Crestron.Logos.SplusObjects.DigitalOutput( IS_CONNECTING_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_CONNECTING_FB__DigitalOutput__, IS_CONNECTING_FB );
    
    VOLUME_IS_FIXED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( VOLUME_IS_FIXED_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( VOLUME_IS_FIXED_FB__DigitalOutput__, VOLUME_IS_FIXED_FB );
    
    MUTE_ON_FB = new Crestron.Logos.SplusObjects.DigitalOutput( MUTE_ON_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTE_ON_FB__DigitalOutput__, MUTE_ON_FB );
    
    MUTE_OFF_FB = new Crestron.Logos.SplusObjects.DigitalOutput( MUTE_OFF_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTE_OFF_FB__DigitalOutput__, MUTE_OFF_FB );
    
    REPEAT_ALL_FB = new Crestron.Logos.SplusObjects.DigitalOutput( REPEAT_ALL_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( REPEAT_ALL_FB__DigitalOutput__, REPEAT_ALL_FB );
    
    REPEAT_TRACK_FB = new Crestron.Logos.SplusObjects.DigitalOutput( REPEAT_TRACK_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( REPEAT_TRACK_FB__DigitalOutput__, REPEAT_TRACK_FB );
    
    REPEAT_OFF_FB = new Crestron.Logos.SplusObjects.DigitalOutput( REPEAT_OFF_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( REPEAT_OFF_FB__DigitalOutput__, REPEAT_OFF_FB );
    
    SHUFFLE_ON_FB = new Crestron.Logos.SplusObjects.DigitalOutput( SHUFFLE_ON_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( SHUFFLE_ON_FB__DigitalOutput__, SHUFFLE_ON_FB );
    
    SHUFFLE_OFF_FB = new Crestron.Logos.SplusObjects.DigitalOutput( SHUFFLE_OFF_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( SHUFFLE_OFF_FB__DigitalOutput__, SHUFFLE_OFF_FB );
    
    // Visibility outputs 15+i are stored at element i+1, giving the 1-based slots the callbacks
    // write to.
    BROWSE_ITEM_VISIBILITY = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_ITEM_VISIBILITY[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( BROWSE_ITEM_VISIBILITY__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( BROWSE_ITEM_VISIBILITY__DigitalOutput__ + i, BROWSE_ITEM_VISIBILITY[i+1] );
    }
    
    BROWSE_ICON_VISIBILITY = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_ICON_VISIBILITY[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( BROWSE_ICON_VISIBILITY__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( BROWSE_ICON_VISIBILITY__DigitalOutput__ + i, BROWSE_ICON_VISIBILITY[i+1] );
    }
    
    INPUT_ICON_VISIBILITY = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        INPUT_ICON_VISIBILITY[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( INPUT_ICON_VISIBILITY__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( INPUT_ICON_VISIBILITY__DigitalOutput__ + i, INPUT_ICON_VISIBILITY[i+1] );
    }
    
    // Analog inputs are registered by their shared analog/serial number. ITEM_NUMBER_CURRENT is
    // created and registered here but no handler is attached to it below.
    BROWSE_PAGE_SIZE__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__, BROWSE_PAGE_SIZE__POUND__ );
    
    ITEM_NUMBER_CURRENT__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__, ITEM_NUMBER_CURRENT__POUND__ );
    
    BROWSE_PAGE_CURRENT__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__, BROWSE_PAGE_CURRENT__POUND__ );
    
    MENU_SLIDER__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( MENU_SLIDER__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( MENU_SLIDER__POUND____AnalogSerialInput__, MENU_SLIDER__POUND__ );
    
    VOLUME__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( VOLUME__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( VOLUME__POUND____AnalogSerialInput__, VOLUME__POUND__ );
    
    RECALL_PRESET__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( RECALL_PRESET__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( RECALL_PRESET__POUND____AnalogSerialInput__, RECALL_PRESET__POUND__ );
    
    INDEXEDINPUTSELECT__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( INDEXEDINPUTSELECT__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( INDEXEDINPUTSELECT__POUND____AnalogSerialInput__, INDEXEDINPUTSELECT__POUND__ );
    
    // Analog outputs are registered under the same shared numbering as the string outputs further
    // down.
    BROWSE_LIST_SIZE__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__, BROWSE_LIST_SIZE__POUND__ );
    
    PAGE_NUMBER_MAX__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__, PAGE_NUMBER_MAX__POUND__ );
    
    PAGE_NUMBER_CURRENT__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__, PAGE_NUMBER_CURRENT__POUND__ );
    
    PAGE_ITEM_INDEX__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__, PAGE_ITEM_INDEX__POUND__ );
    
    MENU_ITEM_COUNT__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( MENU_ITEM_COUNT__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( MENU_ITEM_COUNT__POUND____AnalogSerialOutput__, MENU_ITEM_COUNT__POUND__ );
    
    MENU_SLIDER_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( MENU_SLIDER_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( MENU_SLIDER_FB__POUND____AnalogSerialOutput__, MENU_SLIDER_FB__POUND__ );
    
    VOLUME_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( VOLUME_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( VOLUME_FB__POUND____AnalogSerialOutput__, VOLUME_FB__POUND__ );
    
    VOLUME_DB_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( VOLUME_DB_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( VOLUME_DB_FB__POUND____AnalogSerialOutput__, VOLUME_DB_FB__POUND__ );
    
    CURRENT_SECS_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( CURRENT_SECS_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CURRENT_SECS_FB__POUND____AnalogSerialOutput__, CURRENT_SECS_FB__POUND__ );
    
    TOTAL_SECS_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( TOTAL_SECS_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( TOTAL_SECS_FB__POUND____AnalogSerialOutput__, TOTAL_SECS_FB__POUND__ );
    
    // String input capacities: 32 for the input name, 4 for the language code, and 255 for CRPC
    // and the browse query.
    NAMEDINPUTSELECT__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__, 32, this );
    m_StringInputList.Add( NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__, NAMEDINPUTSELECT__DOLLAR__ );
    
    LANGUAGE_CODE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( LANGUAGE_CODE__DOLLAR____AnalogSerialInput__, 4, this );
    m_StringInputList.Add( LANGUAGE_CODE__DOLLAR____AnalogSerialInput__, LANGUAGE_CODE__DOLLAR__ );
    
    CRPC_TO_DEVICE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__, 255, this );
    m_StringInputList.Add( CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__, CRPC_TO_DEVICE__DOLLAR__ );
    
    BROWSE_QUERY__DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( BROWSE_QUERY__DOLLAR____AnalogSerialInput__, 255, this );
    m_StringInputList.Add( BROWSE_QUERY__DOLLAR____AnalogSerialInput__, BROWSE_QUERY__DOLLAR__ );
    
    // String outputs are given no length here; the callbacks convert text into 255-character ASCII
    // buffers before writing most of them.
    BROWSE_LIST_TITLE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__, BROWSE_LIST_TITLE__DOLLAR__ );
    
    BROWSE_LIST_SUBTITLE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__, BROWSE_LIST_SUBTITLE__DOLLAR__ );
    
    PLAYER_NAME__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( PLAYER_NAME__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( PLAYER_NAME__DOLLAR____AnalogSerialOutput__, PLAYER_NAME__DOLLAR__ );
    
    PLAYER_ICON_URL__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__, PLAYER_ICON_URL__DOLLAR__ );
    
    NOW_PLAYING_LINE1__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE1__DOLLAR__ );
    
    NOW_PLAYING_LINE2__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE2__DOLLAR__ );
    
    NOW_PLAYING_LINE3__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE3__DOLLAR__ );
    
    NOW_PLAYING_URL__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_URL__DOLLAR__ );
    
    CRPC_FROM_DEVICE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__, CRPC_FROM_DEVICE__DOLLAR__ );
    
    // Each 20-wide string array maps element i+1 to output number base+i, for example browse item
    // element 1 to number 19.
    BROWSE_ITEM__DOLLAR__ = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_ITEM__DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ + i, BROWSE_ITEM__DOLLAR__[i+1] );
    }
    
    BROWSE_ICON__DOLLAR__ = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_ICON__DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( BROWSE_ICON__DOLLAR____AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( BROWSE_ICON__DOLLAR____AnalogSerialOutput__ + i, BROWSE_ICON__DOLLAR__[i+1] );
    }
    
    BROWSE_INFO_LINE__DOLLAR__ = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        BROWSE_INFO_LINE__DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ + i, BROWSE_INFO_LINE__DOLLAR__[i+1] );
    }
    
    INPUT__DOLLAR__ = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        INPUT__DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( INPUT__DOLLAR____AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( INPUT__DOLLAR____AnalogSerialOutput__ + i, INPUT__DOLLAR__[i+1] );
    }
    
    INPUT_ICON__DOLLAR__ = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        INPUT_ICON__DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( INPUT_ICON__DOLLAR____AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( INPUT_ICON__DOLLAR____AnalogSerialOutput__ + i, INPUT_ICON__DOLLAR__[i+1] );
    }
    
    // Numeric parameters are registered before the string parameters, but each is keyed by its own
    // constant, so lookups do not depend on this order.
    ZONE = new Crestron.Logos.SplusObjects.UShortParameter( ZONE__Parameter__, this );
    m_ParameterList.Add( ZONE__Parameter__, ZONE );
    
    CRPCPORT = new Crestron.Logos.SplusObjects.UShortParameter( CRPCPORT__Parameter__, this );
    m_ParameterList.Add( CRPCPORT__Parameter__, CRPCPORT );
    
    ADAPTER = new Crestron.Logos.SplusObjects.UShortParameter( ADAPTER__Parameter__, this );
    m_ParameterList.Add( ADAPTER__Parameter__, ADAPTER );
    
    NAMEORIP = new Crestron.Logos.SplusObjects.StringParameter( NAMEORIP__Parameter__, this );
    m_ParameterList.Add( NAMEORIP__Parameter__, NAMEORIP );
    
    LANGUAGE = new Crestron.Logos.SplusObjects.StringParameter( LANGUAGE__Parameter__, this );
    m_ParameterList.Add( LANGUAGE__Parameter__, LANGUAGE );
    
    // Builds the wait delegate once, so every CreateWait call in BLOCKVOLUMEFB reuses the same
    // target.
    VOLUMEFBWAIT_Callback = new WaitFunction( VOLUMEFBWAIT_CallbackFn );
    // Handlers are attached to push, release or change events. Only DEBUG and BROWSE_SELECT
    // respond to release.
    INITIALISE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( INITIALISE_OnPush_0, false ) );
    DEBUG.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DEBUG_OnPush_1, false ) );
    DEBUG.OnDigitalRelease.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DEBUG_OnRelease_2, false ) );
    PLAY.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAY_OnPush_3, false ) );
    PAUSE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PAUSE_OnPush_4, false ) );
    PLAYPAUSE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAYPAUSE_OnPush_5, false ) );
    SKIP_BACK.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SKIP_BACK_OnPush_6, false ) );
    SKIP_FWD.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SKIP_FWD_OnPush_7, false ) );
    MUTE_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( MUTE_ON_OnPush_8, false ) );
    MUTE_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( MUTE_OFF_OnPush_9, false ) );
    REPEAT_ALL.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( REPEAT_ALL_OnPush_10, false ) );
    REPEAT_TRACK.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( REPEAT_TRACK_OnPush_11, false ) );
    REPEAT_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( REPEAT_OFF_OnPush_12, false ) );
    SHUFFLE_ON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SHUFFLE_ON_OnPush_13, false ) );
    SHUFFLE_OFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SHUFFLE_OFF_OnPush_14, false ) );
    VOLUME__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( VOLUME__POUND___OnChange_15, false ) );
    RECALL_PRESET__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( RECALL_PRESET__POUND___OnChange_16, false ) );
    CRPC_TO_DEVICE__DOLLAR__.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CRPC_TO_DEVICE__DOLLAR___OnChange_17, false ) );
    LANGUAGE_CODE__DOLLAR__.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( LANGUAGE_CODE__DOLLAR___OnChange_18, false ) );
    BROWSE_PAGE_SIZE__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_PAGE_SIZE__POUND___OnChange_19, false ) );
    BROWSE_PAGE_CURRENT__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_PAGE_CURRENT__POUND___OnChange_20, false ) );
    MENU_SLIDER__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( MENU_SLIDER__POUND___OnChange_21, false ) );
    INDEXEDINPUTSELECT__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( INDEXEDINPUTSELECT__POUND___OnChange_22, false ) );
    NAMEDINPUTSELECT__DOLLAR__.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( NAMEDINPUTSELECT__DOLLAR___OnChange_23, false ) );
    BROWSE_TOP.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_TOP_OnPush_24, false ) );
    BROWSE_BACK.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_BACK_OnPush_25, false ) );
    BROWSE_PREV_PAGE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_PREV_PAGE_OnPush_26, false ) );
    BROWSE_NEXT_PAGE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_NEXT_PAGE_OnPush_27, false ) );
    BROWSE_FIRST_PAGE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_FIRST_PAGE_OnPush_28, false ) );
    BROWSE_LAST_PAGE.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_LAST_PAGE_OnPush_29, false ) );
    PRESETS_SELECT.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PRESETS_SELECT_OnPush_30, false ) );
    // Every BROWSE_SELECT element gets its own wrapper around the same handler, which uses the
    // event's array index to tell the buttons apart.
    for( uint i = 0; i < 20; i++ )
        BROWSE_SELECT[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_SELECT_OnPush_31, false ) );
        
    // Release wrappers are added in a second loop after all push wrappers, one per element.
    for( uint i = 0; i < 20; i++ )
        BROWSE_SELECT[i+1].OnDigitalRelease.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_SELECT_OnRelease_32, false ) );
        
    BROWSE_QUERY__DOLLAR__.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( BROWSE_QUERY__DOLLAR___OnChange_33, false ) );
    // Fills the NVRAM structure's attribute list before it is published to the base class.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the client object used by every handler and callback; FunctionMain relies on it already
/// being present when it assigns the delegates.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    // Constructed with no arguments; connection details reach it only later, through the
    // INITIALISE handler.
    G_BLUOS  = new Ultamation.SimplSharp.BluOS.BluOSClient( );
    
    
}

/// <summary>
/// Passes the instance name, reference and string encoding to the base module; all set-up happens
/// in the two initialise overrides and FunctionMain.
/// </summary>
public UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_3 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns 1 for a null reference and 0 otherwise, giving an integer result instead of a bool.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }

/// <summary>
/// Static critical section shared by every instance of this module class in the program.
/// </summary>
private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();

/// <summary>
/// NVRAM structure with no fields; its attribute marks it as the module's non-volatile storage
/// type.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
{

public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}


}

/// <summary>
/// Wraps the platform event so that each bool result becomes 1 for true and 0 for false.
/// </summary>
public class __CEvent__ : Crestron.SimplSharp.CEvent
    {
    public __CEvent__() : base() {}
    public void Close() { base.Close(); }
    
    /// <summary>
    /// Reset returns 1 when the base call reports success and 0 otherwise.
    /// </summary>
    public int Reset() { return base.Reset() ? 1 : 0; }
    
    public int Set() {  return base.Set() ? 1 : 0; }
    
    /// <summary>
    /// Waits up to timeOutInMs milliseconds and returns 1 if the event was signalled in that time,
    /// 0 otherwise.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    
    }
    
/// <summary>
/// Wraps the platform mutex in the same way, turning its bool results into 1 or 0.
/// </summary>
public class __CMutex__ : Crestron.SimplSharp.CMutex
    {
    public __CMutex__() : base() {}
    public void Close() { base.Close(); }
    
    public void ReleaseMutex() { base.ReleaseMutex(); }
    
    /// <summary>
    /// Returns 1 when the mutex was acquired and 0 when the base wait returned false.
    /// </summary>
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }

}
}
