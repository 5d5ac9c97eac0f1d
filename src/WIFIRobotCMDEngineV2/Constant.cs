/*
 * Holds the program's shared settings and runtime state as public static fields that other classes
 * read and assign directly, with no instance ever needed. There are three kinds: fields left null,
 * empty or 0 until code assigns them (custom, gear and movement command strings, sensor names and
 * readings, connection objects), fixed defaults (version texts, paths, control address,
 * remote-control codes), and CONFIG_ strings that hold fixed key texts such as "Forward" or
 * "Gear1Up". The enums name the modes, and ControlType and SignalType keep them as ints that
 * callers such as WifiRobotCMDEngine.SendCMD cast back.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace WIFIRobotCMDEngineV2
{
    public class Constant
    {
        /// <summary>
        /// 自动侦测手机分辨率
        /// </summary>
        public static string AutoSetScreen;

        /// <summary>
        /// 蓝牙名称
        /// </summary>
        public static string BTComName;

        /// <summary>
        /// 蓝牙波特率
        /// </summary>
        public static string BTBaudrate;

        /// <summary>
        /// CMD_Custom1 to CMD_Custom21 have no initializer and start as null; passed to the string
        /// SendCMD, a null makes HexStringToByteArray fail on Replace, show its invalid-packet
        /// message and return null, so nothing is sent.
        /// </summary>
        public static string CMD_Custom1;

        public static string CMD_Custom2;

        public static string CMD_Custom3;

        public static string CMD_Custom4;

        public static string CMD_Custom5;

        public static string CMD_Custom6;

        public static string CMD_Custom7;

        public static string CMD_Custom8;

        public static string CMD_Custom9;

        public static string CMD_Custom10;

        public static string CMD_Custom11;

        public static string CMD_Custom12;

        public static string CMD_Custom13;

        public static string CMD_Custom14;

        public static string CMD_Custom15;

        public static string CMD_Custom16;

        public static string CMD_Custom17;

        public static string CMD_Custom18;

        public static string CMD_Custom19;

        public static string CMD_Custom20;

        public static string CMD_Custom21;

        /// <summary>
        /// Sixteen gear default values, also null until assigned; they match by number the
        /// CONFIG_GEARn_DEFAULT key texts further down.
        /// </summary>
        public static string CMD_GEAR1_DEFAULT_VALUE;

        public static string CMD_GEAR2_DEFAULT_VALUE;

        public static string CMD_GEAR3_DEFAULT_VALUE;

        public static string CMD_GEAR4_DEFAULT_VALUE;

        public static string CMD_GEAR5_DEFAULT_VALUE;

        public static string CMD_GEAR6_DEFAULT_VALUE;

        public static string CMD_GEAR7_DEFAULT_VALUE;

        public static string CMD_GEAR8_DEFAULT_VALUE;

        public static string CMD_GEAR9_DEFAULT_VALUE;

        public static string CMD_GEAR10_DEFAULT_VALUE;

        public static string CMD_GEAR11_DEFAULT_VALUE;

        public static string CMD_GEAR12_DEFAULT_VALUE;

        public static string CMD_GEAR13_DEFAULT_VALUE;

        public static string CMD_GEAR14_DEFAULT_VALUE;

        public static string CMD_GEAR15_DEFAULT_VALUE;

        public static string CMD_GEAR16_DEFAULT_VALUE;

        /// <summary>
        /// Names for the six sensors, null until assigned.
        /// </summary>
        public static string Sensor1Name;

        public static string Sensor2Name;

        public static string Sensor3Name;

        public static string Sensor4Name;

        public static string Sensor5Name;

        public static string Sensor6Name;

        /// <summary>
        /// Type codes for the six sensors start at 0.
        /// </summary>
        public static int Sensor1TypeValue = 0;

        public static int Sensor2TypeValue = 0;

        public static int Sensor3TypeValue = 0;

        public static int Sensor4TypeValue = 0;

        public static int Sensor5TypeValue = 0;

        public static int Sensor6TypeValue = 0;

        /// <summary>
        /// Current readings for the six sensors start at 0 until something replaces them.
        /// </summary>
        public static int Sensor1Value = 0;

        public static int Sensor2Value = 0;

        public static int Sensor3Value = 0;

        public static int Sensor4Value = 0;

        public static int Sensor5Value = 0;

        public static int Sensor6Value = 0;

        /// <summary>
        /// Maximum values for the six sensors also start at 0.
        /// </summary>
        public static int Sensor1MaxValue = 0;

        public static int Sensor2MaxValue = 0;

        public static int Sensor3MaxValue = 0;

        public static int Sensor4MaxValue = 0;

        public static int Sensor5MaxValue = 0;

        public static int Sensor6MaxValue = 0;

        /// <summary>
        /// Serves as the window title that Varity.VarityProgram() searches for and as the plaintext
        /// CheckStr.CheckString encrypts; the field is not readonly, so changing it at any time
        /// changes both results.
        /// </summary>
        public static string ENGINE_VERSION = @"Wi-Fi/Bluetooth Robot Controls Platform V2.0 by Jordan Vale  Shenzhen,China  BBS:www.control-lab.example";

        /// <summary>
        /// Compared with the text of the third item of a StatusStrip in
        /// Varity.VarityProgram(object).
        /// </summary>
        public static string COMPANY_VERSION = @"Northwind Devices Co,Ltd. (www.northwind-devices.example)";

        /// <summary>
        /// Application.StartupPath is read once when the class is first used, and the derived paths
        /// below are joined with a backslash in Windows path form.
        /// </summary>
        public static string RootPath = Application.StartupPath;
        public static string ConfigFileName = Application.StartupPath + @"\Config.ini";

        /// <summary>
        /// Both folders end with a backslash so a file name can be appended directly, e.g.
        /// ImagePath + "1.jpg" gives StartupPath\Snapshot\1.jpg.
        /// </summary>
        public static string ImagePath = Application.StartupPath + @"\Snapshot\";//截图存储默认图片路径
        public static string VideoPath = Application.StartupPath + @"\Video\";

        /// <summary>
        /// Section name that goes with the CONFIG_ key texts below.
        /// </summary>
        public static string CONFIG_SECTION = @"GARTALIO";
        /// <summary>
        /// The text "0" used as the fallback setting value.
        /// </summary>
        public static string CONFIG_DEFAULTVALUE = "0";

        /// <summary>
        /// Each code is a hex string of five bytes that HexStringToByteArray turns into raw bytes;
        /// "FF500003FF" becomes {0xFF, 0x50, 0x00, 0x03, 0xFF}, the same FF-framed shape CreateData
        /// builds. The ten learn codes share 0x50 as second byte and count 00 to 09 in the fourth.
        /// </summary>
        public static string RC_OK_LEARN = "FF500000FF";
        public static string RC_CHANNELUP_LEARN = "FF500001FF";
        public static string RC_CHANNELDOWN_LEARN = "FF500002FF";
        public static string RC_VOLUMEUP_LEARN = "FF500003FF";
        public static string RC_VOLUMEDOWN_LEARN = "FF500004FF";
        public static string RC_UP_LEARN = "FF500005FF";
        public static string RC_DOWN_LEARN = "FF500006FF";
        public static string RC_LEFT_LEARN = "FF500007FF";
        public static string RC_RIGHT_LEARN = "FF500008FF";
        public static string RC_BACK_LEARN = "FF500009FF";

        /// <summary>
        /// The send codes match the learn codes byte for byte except the second byte, 0x51 instead
        /// of 0x50, so RC_UP_SEND parses to {0xFF, 0x51, 0x00, 0x05, 0xFF}.
        /// </summary>
        public static string RC_OK_SEND = "FF510000FF";
        public static string RC_CHANNELUP_SEND = "FF510001FF";
        public static string RC_CHANNELDOWN_SEND = "FF510002FF";
        public static string RC_VOLUMEUP_SEND = "FF510003FF";
        public static string RC_VOLUMEDOWN_SEND = "FF510004FF";
        public static string RC_UP_SEND = "FF510005FF";
        public static string RC_DOWN_SEND = "FF510006FF";
        public static string RC_LEFT_SEND = "FF510007FF";
        public static string RC_RIGHT_SEND = "FF510008FF";
        public static string RC_BACK_SEND = "FF510009FF";

        /// <summary>
        /// Plain shared ints starting at 0, with no bounds enforced here.
        /// </summary>
        public static int x_data = 0;
        public static int y_data = 0;
        public static int x_cam = 0;
        public static int y_cam = 0;
        /// <summary>
        /// Empty strings until assigned.
        /// </summary>
        public static string Camera1Ip = "";
        public static string Camera2Ip = "";
        public static string Camera3Ip = "";
        public static string Camera4Ip = "";
        /// <summary>
        /// Default control address and port kept as strings; Port must be converted to a number
        /// before an IPEndPoint can be built from it.
        /// </summary>
        public static string ControlIp = "192.168.1.1";
        public static string Port = "2001";
        /// <summary>
        /// Starts true; nothing in this class changes it.
        /// </summary>
        public static bool Send_status = true;
        /// <summary>
        /// Explicit values keep casts between these enums and ints stable; reordering members would
        /// change the numbers stored in fields such as ControlType.
        /// </summary>
        public enum PlatformMode
        {
            CarMode = 0,
            ClassicMode = 1,
            DebugMode = 2
        }

        /// <summary>
        /// SendCMD casts its int argument to this enum: 0 sends over the socket on a new thread, 1
        /// writes to the serial port, and 2 or any other value shows the choose-a-mode prompt.
        /// </summary>
        public enum ControlMode
        {
            WiFiMode=0,
            BlueToothMode=1,
            None=2
        }
        
        /// <summary>
        /// Numbered like the other enums so SignalType can hold it as an int.
        /// </summary>
        public enum SignalMode
        {
            None = 0,
            Cross = 1,
            Circle = 2,
        }

        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool ACTION_KEY_DOWN = false;
        /// <summary>
        /// The movement and accessory commands start as empty strings, not null; an empty string
        /// passes HexStringToByteArray as even length 0 and yields an empty array, so sending one
        /// writes zero bytes without any message.
        /// </summary>
        public static string CMD_Forward = "";
        public static string CMD_Backward = "";
        public static string CMD_TurnLeft = "";
        public static string CMD_TurnRight = "";
        public static string CMD_Stop = "";
        public static string CMD_TurnOnLight = "";
        public static string CMD_TurnOffLight = "";
        public static string CMD_BeepOn = "";
        public static string CMD_BeepOff = "";
        public static string CMD_LeftForward = "";
        public static string CMD_RightForward = "";
        public static string CMD_LeftBackward = "";
        public static string CMD_RightBackward = "";
        /// <summary>
        /// Starts as (int)ControlMode.None, i.e. 2, so SendCMD only shows its prompt until a mode
        /// is chosen.
        /// </summary>
        public static int ControlType = (int)ControlMode.None;
        /// <summary>
        /// Null until a port is assigned; SendDataInComm calls Write on whatever port it gets, so
        /// Bluetooth mode needs this opened first.
        /// </summary>
        public static SerialPort BTCom = null;
        /// <summary>
        /// Starts as SignalMode.None, which is 0.
        /// </summary>
        public static int SignalType = (int)SignalMode.None;
        /// <summary>
        /// Address, endpoint and socket start null; SendDataInSocket catches the exception a null
        /// socket causes, so sending before a socket is assigned fails with no message.
        /// </summary>
        public static IPAddress ips = null;
        public static IPEndPoint ipe = null;
        public static Socket socket = null;
        /// <summary>
        /// Key texts for the six sensor names; code uses the string values, so editing a literal
        /// changes the key while renaming the field does not.
        /// </summary>
        public static string CONFIG_SENSOR1 = "Sensor1";
        public static string CONFIG_SENSOR2 = "Sensor2";
        public static string CONFIG_SENSOR3 = "Sensor3";
        public static string CONFIG_SENSOR4 = "Sensor4";
        public static string CONFIG_SENSOR5 = "Sensor5";
        public static string CONFIG_SENSOR6 = "Sensor6";

        /// <summary>
        /// Key texts for the six sensor types.
        /// </summary>
        public static string CONFIG_SENSOR1TYPE = "Sensor1Type";
        public static string CONFIG_SENSOR2TYPE = "Sensor2Type";
        public static string CONFIG_SENSOR3TYPE = "Sensor3Type";
        public static string CONFIG_SENSOR4TYPE = "Sensor4Type";
        public static string CONFIG_SENSOR5TYPE = "Sensor5Type";
        public static string CONFIG_SENSOR6TYPE = "Sensor6Type";

        /// <summary>
        /// Key texts for the six sensor maximum values.
        /// </summary>
        public static string CONFIG_SENSOR1MAXVALUE = "Sensor1MaxValue";
        public static string CONFIG_SENSOR2MAXVALUE = "Sensor2MaxValue";
        public static string CONFIG_SENSOR3MAXVALUE = "Sensor3MaxValue";
        public static string CONFIG_SENSOR4MAXVALUE = "Sensor4MaxValue";
        public static string CONFIG_SENSOR5MAXVALUE = "Sensor5MaxValue";
        public static string CONFIG_SENSOR6MAXVALUE = "Sensor6MaxValue";

        /// <summary>
        /// Key texts for four video URLs, followed by a key for the use-default-URL setting.
        /// </summary>
        public static string CONFIG_VIDEO1URL = "Video1Url";
        public static string CONFIG_VIDEO2URL = "Video2Url";
        public static string CONFIG_VIDEO3URL = "Video3Url";
        public static string CONFIG_VIDEO4URL = "Video4Url";
        public static string CONFIG_USE_VIDEO_DEFAULT_URL = "Use_Default_Video_URL";
        /// <summary>
        /// Key texts for the control address and port.
        /// </summary>
        public static string CONFIG_CONTROLURL = "ControlUrl";
        public static string CONFIG_CONTROLPORT = "ControlPort";
        /// <summary>
        /// Key texts for the Bluetooth port name and baud rate.
        /// </summary>
        public static string CONFIG_BTCOM = "BlueToothCom";
        public static string CONFIG_BTBAUDRATE = "BlueToothBaudrate";
        /// <summary>
        /// Key texts for the movement commands; each is a distinct literal, e.g. CONFIG_LEFT is
        /// "Left".
        /// </summary>
        public static string CONFIG_FORWARD = "Forward";
        public static string CONFIG_BACKWARD = "Backward";
        public static string CONFIG_LEFT = "Left";
        public static string CONFIG_RIGHT = "Right";
        public static string CONFIG_STOP = "Stop";
        public static string CONFIG_LEFTFORWARD = "LeftForward";
        public static string CONFIG_RIGHTFORWARD = "RightForward";
        public static string CONFIG_LEFTBACKWARD = "LeftBackward";
        public static string CONFIG_RIGHTBACKWARD = "RightBackward";
        /// <summary>
        /// Key texts keep their exact spelling and case, as in "TurnOFFLight" and "BeetOn"; editing
        /// a literal changes the key every user of the field gets.
        /// </summary>
        public static string CONFIG_TURNONLIGHT = "TurnOnLight";
        public static string CONFIG_TURNOFFLIGHT = "TurnOFFLight";
        public static string CONFIG_BEEPON = "BeetOn";
        public static string CONFIG_BEEPOFF = "BeetOFF";
        public static string CONFIG_FIRSTRUN = "FirstRun";

        /// <summary>
        /// Twenty-one name keys, Custom1Name to Custom21Name, numbered like the CMD_Custom fields.
        /// </summary>
        public static string CONFIG_NAME_CUSTOM1 = "Custom1Name";
        public static string CONFIG_NAME_CUSTOM2 = "Custom2Name";
        public static string CONFIG_NAME_CUSTOM3 = "Custom3Name";
        public static string CONFIG_NAME_CUSTOM4 = "Custom4Name";
        public static string CONFIG_NAME_CUSTOM5 = "Custom5Name";
        public static string CONFIG_NAME_CUSTOM6 = "Custom6Name";
        public static string CONFIG_NAME_CUSTOM7 = "Custom7Name";
        public static string CONFIG_NAME_CUSTOM8 = "Custom8Name";
        public static string CONFIG_NAME_CUSTOM9 = "Custom9Name";
        public static string CONFIG_NAME_CUSTOM10 = "Custom10Name";
        public static string CONFIG_NAME_CUSTOM11 = "Custom11Name";
        public static string CONFIG_NAME_CUSTOM12 = "Custom12Name";
        public static string CONFIG_NAME_CUSTOM13 = "Custom13Name";
        public static string CONFIG_NAME_CUSTOM14 = "Custom14Name";
        public static string CONFIG_NAME_CUSTOM15 = "Custom15Name";
        public static string CONFIG_NAME_CUSTOM16 = "Custom16Name";
        public static string CONFIG_NAME_CUSTOM17 = "Custom17Name";
        public static string CONFIG_NAME_CUSTOM18 = "Custom18Name";
        public static string CONFIG_NAME_CUSTOM19 = "Custom19Name";
        public static string CONFIG_NAME_CUSTOM20 = "Custom20Name";
        public static string CONFIG_NAME_CUSTOM21 = "Custom21Name";


        /// <summary>
        /// Twenty-one command keys, CommandCustom1 to CommandCustom21, whose numbers match the
        /// CMD_Custom fields.
        /// </summary>
        public static string CONFIG_CMD_CUSTOM1 = "CommandCustom1";
        public static string CONFIG_CMD_CUSTOM2 = "CommandCustom2";
        public static string CONFIG_CMD_CUSTOM3 = "CommandCustom3";
        public static string CONFIG_CMD_CUSTOM4 = "CommandCustom4";
        public static string CONFIG_CMD_CUSTOM5 = "CommandCustom5";
        public static string CONFIG_CMD_CUSTOM6 = "CommandCustom6";
        public static string CONFIG_CMD_CUSTOM7 = "CommandCustom7";
        public static string CONFIG_CMD_CUSTOM8 = "CommandCustom8";
        public static string CONFIG_CMD_CUSTOM9 = "CommandCustom9";
        public static string CONFIG_CMD_CUSTOM10 = "CommandCustom10";
        public static string CONFIG_CMD_CUSTOM11 = "CommandCustom11";
        public static string CONFIG_CMD_CUSTOM12 = "CommandCustom12";
        public static string CONFIG_CMD_CUSTOM13 = "CommandCustom13";
        public static string CONFIG_CMD_CUSTOM14 = "CommandCustom14";
        public static string CONFIG_CMD_CUSTOM15 = "CommandCustom15";
        public static string CONFIG_CMD_CUSTOM16 = "CommandCustom16";
        public static string CONFIG_CMD_CUSTOM17 = "CommandCustom17";
        public static string CONFIG_CMD_CUSTOM18 = "CommandCustom18";
        public static string CONFIG_CMD_CUSTOM19 = "CommandCustom19";
        public static string CONFIG_CMD_CUSTOM20 = "CommandCustom20";
        public static string CONFIG_CMD_CUSTOM21 = "CommandCustom21";

        /// <summary>
        /// Gear keys come in four sets of sixteen, Up, Down, Default and Turn; each literal is
        /// "Gear" plus the number plus the suffix, e.g. CONFIG_GEAR7_UP is "Gear7Up".
        /// </summary>
        public static string CONFIG_GEAR1_UP = "Gear1Up";
        public static string CONFIG_GEAR2_UP = "Gear2Up";
        public static string CONFIG_GEAR3_UP = "Gear3Up";
        public static string CONFIG_GEAR4_UP = "Gear4Up";
        public static string CONFIG_GEAR5_UP = "Gear5Up";
        public static string CONFIG_GEAR6_UP = "Gear6Up";
        public static string CONFIG_GEAR7_UP = "Gear7Up";
        public static string CONFIG_GEAR8_UP = "Gear8Up";
        public static string CONFIG_GEAR9_UP = "Gear9Up";
        public static string CONFIG_GEAR10_UP = "Gear10Up";
        public static string CONFIG_GEAR11_UP = "Gear11Up";
        public static string CONFIG_GEAR12_UP = "Gear12Up";
        public static string CONFIG_GEAR13_UP = "Gear13Up";
        public static string CONFIG_GEAR14_UP = "Gear14Up";
        public static string CONFIG_GEAR15_UP = "Gear15Up";
        public static string CONFIG_GEAR16_UP = "Gear16Up";
        /// <summary>
        /// Down set of sixteen, e.g. CONFIG_GEAR12_DOWN is "Gear12Down".
        /// </summary>
        public static string CONFIG_GEAR1_DOWN = "Gear1Down";
        public static string CONFIG_GEAR2_DOWN = "Gear2Down";
        public static string CONFIG_GEAR3_DOWN = "Gear3Down";
        public static string CONFIG_GEAR4_DOWN = "Gear4Down";
        public static string CONFIG_GEAR5_DOWN = "Gear5Down";
        public static string CONFIG_GEAR6_DOWN = "Gear6Down";
        public static string CONFIG_GEAR7_DOWN = "Gear7Down";
        public static string CONFIG_GEAR8_DOWN = "Gear8Down";
        public static string CONFIG_GEAR9_DOWN = "Gear9Down";
        public static string CONFIG_GEAR10_DOWN = "Gear10Down";
        public static string CONFIG_GEAR11_DOWN = "Gear11Down";
        public static string CONFIG_GEAR12_DOWN = "Gear12Down";
        public static string CONFIG_GEAR13_DOWN = "Gear13Down";
        public static string CONFIG_GEAR14_DOWN = "Gear14Down";
        public static string CONFIG_GEAR15_DOWN = "Gear15Down";
        public static string CONFIG_GEAR16_DOWN = "Gear16Down";
        /// <summary>
        /// Default set of sixteen, numbered like the CMD_GEARn_DEFAULT_VALUE fields.
        /// </summary>
        public static string CONFIG_GEAR1_DEFAULT = "Gear1Default";
        public static string CONFIG_GEAR2_DEFAULT = "Gear2Default";
        public static string CONFIG_GEAR3_DEFAULT = "Gear3Default";
        public static string CONFIG_GEAR4_DEFAULT = "Gear4Default";
        public static string CONFIG_GEAR5_DEFAULT = "Gear5Default";
        public static string CONFIG_GEAR6_DEFAULT = "Gear6Default";
        public static string CONFIG_GEAR7_DEFAULT = "Gear7Default";
        public static string CONFIG_GEAR8_DEFAULT = "Gear8Default";
        public static string CONFIG_GEAR9_DEFAULT = "Gear9Default";
        public static string CONFIG_GEAR10_DEFAULT = "Gear10Default";
        public static string CONFIG_GEAR11_DEFAULT = "Gear11Default";
        public static string CONFIG_GEAR12_DEFAULT = "Gear12Default";
        public static string CONFIG_GEAR13_DEFAULT = "Gear13Default";
        public static string CONFIG_GEAR14_DEFAULT = "Gear14Default";
        public static string CONFIG_GEAR15_DEFAULT = "Gear15Default";
        public static string CONFIG_GEAR16_DEFAULT = "Gear16Default";
        /// <summary>
        /// Turn set of sixteen, e.g. CONFIG_GEAR16_TURN is "Gear16Turn".
        /// </summary>
        public static string CONFIG_GEAR1_TURN = "Gear1Turn";
        public static string CONFIG_GEAR2_TURN = "Gear2Turn";
        public static string CONFIG_GEAR3_TURN = "Gear3Turn";
        public static string CONFIG_GEAR4_TURN = "Gear4Turn";
        public static string CONFIG_GEAR5_TURN = "Gear5Turn";
        public static string CONFIG_GEAR6_TURN = "Gear6Turn";
        public static string CONFIG_GEAR7_TURN = "Gear7Turn";
        public static string CONFIG_GEAR8_TURN = "Gear8Turn";
        public static string CONFIG_GEAR9_TURN = "Gear9Turn";
        public static string CONFIG_GEAR10_TURN = "Gear10Turn";
        public static string CONFIG_GEAR11_TURN = "Gear11Turn";
        public static string CONFIG_GEAR12_TURN = "Gear12Turn";
        public static string CONFIG_GEAR13_TURN = "Gear13Turn";
        public static string CONFIG_GEAR14_TURN = "Gear14Turn";
        public static string CONFIG_GEAR15_TURN = "Gear15Turn";
        public static string CONFIG_GEAR16_TURN = "Gear16Turn";

        /// <summary>
        /// Key text identical to the name of the AutoSetScreen field.
        /// </summary>
        public static string CONFIG_AUTOSETSCREEN = "AutoSetScreen";

        public static string CONFIG_EXESHELL = "ExeShell";

    }
}
