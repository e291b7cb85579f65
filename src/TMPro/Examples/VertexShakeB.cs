/*
 * Animates a TextMesh Pro text by rebuilding its vertex positions every tenth of a second from the
 * layout vertices TMP produced. Each character is rescaled by a random factor around its own
 * centre, and each line is turned by a small random angle around the line's centre. A single
 * coroutine does all the work. The text-changed callback only raises a flag that tells the
 * coroutine to reallocate its vertex buffers. The rebuilt positions go into a private copy that is
 * then pushed to each mesh. The same file declares packed message structs whose byte layout is
 * fixed by field order, plus integer enums of status and command codes.
 */
using UnityEngine;
using System.Collections;

namespace TMPro.Examples
{
    
    /// <summary>
    /// Needs a TMP_Text on the same GameObject; only the coroutine writes the mesh, while the event
    /// callback just sets hasTextChanged.
    /// </summary>
    public class VertexShakeB : MonoBehaviour
    {

        /// <summary>
        /// Set once in Awake and read by the coroutine on every pass; if no TMP_Text is found it
        /// stays null and the first ForceMeshUpdate call throws.
        /// </summary>
        private TMP_Text m_TextComponent;
        /// <summary>
        /// Raised by ON_TEXT_CHANGED and at coroutine start, cleared once the per-mesh buffers have
        /// been resized to the current vertex counts.
        /// </summary>
        private bool hasTextChanged;

        public float AngleMultiplier = 1f;
        public float SpeedMultiplier = 1f;
        public float CurveScale = 1f;


        void Awake()
        {
            // Awake runs before OnEnable and Start, so the reference is ready when the coroutine
            // first uses it.
            m_TextComponent = GetComponent<TMP_Text>();
        }

        void OnEnable()
        {
            // Subscribing here and removing in OnDisable stops the static event list from calling
            // this component while it is disabled.
            TMPro_EventManager.TEXT_CHANGED_EVENT.Add(ON_TEXT_CHANGED);
        }

        void OnDisable()
        {
            TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(ON_TEXT_CHANGED);
        }

        void Start()
        {
            // Start runs once per component, so there is a single coroutine; deactivating the
            // GameObject stops it, and re-enabling does not start it again.
            StartCoroutine(AnimateVertexColors());
        }


        /// <summary>
        /// The argument is ignored: any text-changed event raised while this component's text
        /// exists sets the flag, whichever object sent it.
        /// </summary>
        void ON_TEXT_CHANGED(Object obj)
        {
            TMP_Text tmp_text;

            tmp_text = m_TextComponent;

            // Unity's object test is false for a null or destroyed component, so no flag is set
            // once the text is gone.
            if (tmp_text)
                hasTextChanged = true;
        }

        IEnumerator AnimateVertexColors()
        {
            // Makes TMP generate geometry now, so textInfo, its mesh array and character data are
            // filled before the first pass reads them.
            m_TextComponent.ForceMeshUpdate();
            // textInfo is kept as a reference and reread on each pass, so later layout changes
            // show up without fetching it again.
            TMP_TextInfo textInfo = m_TextComponent.textInfo;
            // Starts empty so the first allocation pass always grows it to the mesh count.
            Vector3[][] copyOfVertices = new Vector3[0][];
            
            hasTextChanged = true;

        
            while (true)
            {
                // The outer array only grows; if there are later fewer meshes, the extra slots
                // keep old buffers and are never pushed.
                if (hasTextChanged == true)
                {
                    // Update the copy of the vertices array.
                    if (copyOfVertices.Length < textInfo.meshInfo.Length)
                        copyOfVertices = new Vector3[textInfo.meshInfo.Length][];

 
                    // Every inner buffer is replaced by a zero-filled array sized to its mesh, so
                    // quads the loop below never writes, such as invisible characters, sit at the
                    // origin in the pushed copy.
                    for (int i = 0; i < textInfo.meshInfo.Length; i++)
                    {
                        int length = textInfo.meshInfo[i].vertices.Length;
                        copyOfVertices[i] = new Vector3[length];
                    }

                    hasTextChanged = false;
                }
                
                // With no characters the mesh is left untouched and the check repeats after a
                // quarter second instead of a tenth.
                int characterCount = textInfo.characterCount;
                if (characterCount == 0)
                {
                    yield return new WaitForSeconds(0.25f);
                    continue;
                }

                int lineCount = textInfo.lineCount;

                for (int i = 0; i < lineCount; i++)
                {
                    int firstCharacterOfLine = textInfo.lineInfo[i].firstCharacterIndex;
                    int lastCharacterOfLine = textInfo.lineInfo[i].lastCharacterIndex;
                    
                    // The midpoint of the first character's bottom-left and the last character's
                    // top-right corners is the centre of the line's box and the pivot for its
                    // tilt; corners (0,0) and (200,40) give (100,20).
                    Vector3 charMid = (textInfo.characterInfo[firstCharacterOfLine].bottomLeft + textInfo.characterInfo[lastCharacterOfLine].topRight) / 2f;
                    
                    // One random angle, at most a quarter degree either way about z, is drawn per
                    // line and per pass, so all characters of a line tilt together.
                    Quaternion count = Quaternion.Euler(0f, 0f, Random.Range(-0.25f, 0.25f));

                    
                    for (int j = firstCharacterOfLine; j <= lastCharacterOfLine; j++)
                    {
                        // Skip characters that are not visible
                        if (!textInfo.characterInfo[j].isVisible)
                            continue;

                        // Get the index of the mesh used by this character.
                        int materialIndex = textInfo.characterInfo[j].materialReferenceIndex;

                        // Get the index of the first vertex of this character.
                        int vertexIndex = textInfo.characterInfo[j].vertexIndex;

                        // Get a reference to the vertices array for this mesh.
                        Vector3[] sourceVertices = textInfo.meshInfo[materialIndex].vertices;
                        
                             // Vertices 0 and 2 are opposite corners of the character's quad, so
                             // their average is its centre, the pivot for the size jitter.
                             Vector3 charMidd = (sourceVertices[vertexIndex + 0] + sourceVertices[vertexIndex + 2]) / 2f;
                        //Phase 1
                             copyOfVertices[materialIndex][vertexIndex + 0] = sourceVertices[vertexIndex + 0] - charMidd;
                             copyOfVertices[materialIndex][vertexIndex + 1] = sourceVertices[vertexIndex + 1] - charMidd;
                             copyOfVertices[materialIndex][vertexIndex + 2] = sourceVertices[vertexIndex + 2] - charMidd;
                             copyOfVertices[materialIndex][vertexIndex + 3] = sourceVertices[vertexIndex + 3] - charMidd;

                        //Phase 2
                        float ran = Random.Range(0.95f, 1.05f);
                        // Scales by ran and, because the translation is Vector3.one, also adds one
                        // unit on each axis. For example, with ran 1.02 the offset (-10, 5, 0)
                        // becomes (-10.2, 5.1, 0) + (1, 1, 1) = (-9.2, 6.1, 1). A new ran is drawn
                        // per character, so sizes vary between 95% and 105%.
                        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * ran);
                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);

                        //Phase 3
                        copyOfVertices[materialIndex][vertexIndex + 0] = copyOfVertices[materialIndex][vertexIndex + 0] + charMidd;
                        // Restores the character's place in the text after scaling about its own
                        // centre.
                        copyOfVertices[materialIndex][vertexIndex + 1] = copyOfVertices[materialIndex][vertexIndex + 1] + charMidd;
                        copyOfVertices[materialIndex][vertexIndex + 2] = copyOfVertices[materialIndex][vertexIndex + 2] + charMidd;
                        copyOfVertices[materialIndex][vertexIndex + 3] = copyOfVertices[materialIndex][vertexIndex + 3] + charMidd;
                        //Phase 4
                        copyOfVertices[materialIndex][vertexIndex + 0] = copyOfVertices[materialIndex][vertexIndex + 0] - charMid;
                        // Makes the line centre the origin, so the rotation turns the whole line
                        // about its middle rather than about the text's origin.
                        copyOfVertices[materialIndex][vertexIndex + 1] = copyOfVertices[materialIndex][vertexIndex + 1] - charMid;
                        copyOfVertices[materialIndex][vertexIndex + 2] = copyOfVertices[materialIndex][vertexIndex + 2] - charMid;
                        copyOfVertices[materialIndex][vertexIndex + 3] = copyOfVertices[materialIndex][vertexIndex + 3] - charMid;
                        //Phase 5   
                        matrix = Matrix4x4.TRS(Vector3.one, count, Vector3.one);
                       
                        // This matrix also carries the Vector3.one translation, so each vertex
                        // gets a second one-unit shift on every axis after being turned by the
                        // line's angle.
                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);
                        //Phase 6

                        copyOfVertices[materialIndex][vertexIndex + 0] = copyOfVertices[materialIndex][vertexIndex + 0] + charMid;
                        // The copy now holds the final positions, while sourceVertices is never
                        // written. Each pass therefore starts from TMP's layout and the jitter
                        // never builds up.
                        copyOfVertices[materialIndex][vertexIndex + 1] = copyOfVertices[materialIndex][vertexIndex + 1] + charMid;
                        copyOfVertices[materialIndex][vertexIndex + 2] = copyOfVertices[materialIndex][vertexIndex + 2] + charMid;
                        copyOfVertices[materialIndex][vertexIndex + 3] = copyOfVertices[materialIndex][vertexIndex + 3] + charMid;

                    }
                }
                
                // Push changes
                for (int i = 0; i < textInfo.meshInfo.Length; i++)
                {
                    // Replaces each mesh's vertices with the copy and has the component upload
                    // that mesh for material index i.
                    textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];
                    m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
                }

                // Gives ten updates per second; the loop never exits, so the effect runs as long
                // as the coroutine does.
                yield return new WaitForSeconds(0.1f);
            
            }

        }

     
    }
}


/// <summary>
/// Pack = 1 places fields back to back with no padding; this message marshals as a fixed run of 12
/// bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AllClientStatusSync
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)]
	public byte[] status;
}

/// <summary>
/// 21 bytes: one byte, a 4-byte float at offset 1, then four 4-byte unsigned counters in
/// declaration order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AmorLife
{
	public byte amorId;
	public float amor_life;
	public uint golf_count;
	public uint bullet_count;
	public uint collision_count;
	public uint sum_check;
}


/// <summary>
/// Same field order and 21-byte size as AmorLife, so both marshal to identical bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AmorLifeNotify
{
	public byte amorId;
	public float amor_life;
	public uint golf_count;
	public uint bullet_count;
	public uint collision_count;
	public uint sum_check;
}


[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneHitReq
{
	public byte attackRuneID;
}

/// <summary>
/// 8 bytes, with remainTime at offset 5 and errorCode at 7; with default packing the ushort would
/// be aligned to offset 6, shifting every later field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatus
{
	public byte status;
	public byte online;
	public byte robotID;
	public byte teamid;
	public byte round;
	public ushort remainTime;
	public byte errorCode;
}

/// <summary>
/// Two AttackRuneStatus records inline, 16 bytes in all.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatusSyncData
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
	public AttackRuneStatus[] attackRuneStatus;
}
/// <summary>
/// Explicit values fix each code regardless of member order; zero is named Invalid, so a default
/// value of this type reads as Invalid.
/// </summary>
public enum BASEDEVICE_LIGHTEFFECT
{
	Invalid = 0,
	Normal = 1,
	TurnLightON = 2,
	QuickFlashingLight = 3,
	White = 4,
}

/// <summary>
/// Values run from 0, so a default value of this type is SELFCHECK.
/// </summary>
public enum BASEROBOTDEVCTRL
{
	SELFCHECK = 0,
	OPEN = 1,
	CLOSE = 2,
}

public enum BLOCKHOUSE_LIGHTEFFECT
{
	Invalid = 0,
	Yellow_Breathe = 1,
	Red = 2,
	Blue = 3,
	White = 4,
	Yellow = 5,
}

/// <summary>
/// Codes start at 1, so a zero-initialised field of this type holds no named member.
/// </summary>
public enum BULLET_TYPE
{
	NORMAL = 1,
	GOLFBALL = 2,
	STRIKE = 3,
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BaseDefenceNotify
{
	public byte baseid;
	public byte defenceType;
}

/// <summary>
/// Eleven single-byte fields, 11 bytes; BaseRobotDevStatusSyncData carries two of them, 22 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BaseRobotDevStatus
{
	public byte status;
	public byte online;
	public byte base_moto_one_status;
	public byte base_moto_one_block_status;
	public byte base_moto_one_online_status;
	public byte base_moto_two_status;
	public byte base_moto_two_block_status;
	public byte base_moto_two_online_status;
	public byte base_moto_three_status;
	public byte base_moto_three_block_status;
	public byte base_moto_three_online_status;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BaseRobotDevStatusSyncData
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
	public BaseRobotDevStatus[] baseRobotDevStatus;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BattleFirstData
{
	public byte progress;
	public byte isPaused;
}

/// <summary>
/// 162 bytes: two 8-byte ulongs, two 4-byte uints, a byte, two floats, a byte, then a fixed
/// 128-byte msg_params block.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BuffDataSync
{
	public ulong role_uid;
	public ulong buff_uid;
	public uint buff_tid;
	public uint buff_level;
	public byte buff_visible;
	public float buff_max_time;
	public float buff_left_time;
	public byte operation;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 128)]
	public byte[] msg_params;
}


[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BuffItem
{
	public byte buffId;
	public float cdTime;
}

/// <summary>
/// Eight 5-byte BuffItem records inline, 40 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct BuffSlot
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
	public BuffItem[] buffArray;
}

/// <summary>
/// Each ByValTStr field takes a fixed 32-unit slot; under the default Ansi character set the
/// message is 66 bytes, and a longer string is truncated to fit.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct C2S_性能体系_Req_设置性能类型
{
	public byte clientid;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
	public string 目标类型;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
	public string 性能类型;
	public byte 是否设置副武器;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct C2S_经济系统_Req_兑换子弹
{
	public byte clientid;
	public byte 兑换类型;
	public byte 兑换数量;
}

/// <summary>
/// Twenty-two 4-byte uints, 88 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct CheckInTimeStampNotifyData
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 22)]
	public uint[] time;
}

/// <summary>
/// 38 bytes: two 4-byte ints, then a 30-byte data block that is always sent in full, whatever
/// datalen holds.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ClientCustomControlData
{
	public int robotid;
	public int datalen;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 30)]
	public byte[] data;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ClientStatusSync
{
	public int clientID;
	public int status;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ClientVersion
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
	public int[] version;
}

public enum CoinsChangeReason
{
	GmCommand = 1,
	Time = 2,
	GoldMineral = 3,
	SilverMineral = 4,
	AutoInfantry = 5,
	AirPlane = 6,
	BigBullet = 7,
	SmallBullet = 8,
	AutoInfantryPenalty = 9,
	ArmorToZero = 10,
	Sniper = 11,
	Prestige = 12,
	LadderReward = 13,
	Other = 14,
}

/// <summary>
/// 5 bytes: a 4-byte int, then isPaused at offset 4.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct CurrentProgress
{
	public int curProgress;
	public byte isPaused;
}

/// <summary>
/// No explicit values, so members are numbered 0 to 5 in declaration order; inserting or reordering
/// a member renumbers those after it.
/// </summary>
public enum Delegates
{
	none,
	pre,
	free,
	start,
	check,
	validate,
}

/// <summary>
/// 15 bytes: device_color at offset 1, device_mode and device_both at 5 and 6, and RedRgb and
/// BlueRgb at 7 and 11.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct Device_LightEffect_Commond
{
	public byte device_id;
	public uint device_color;
	public byte device_mode;
	public byte device_both;
	public uint RedRgb;
	public uint BlueRgb;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ErrorInfo
{
	public byte errorCode;
}

/// <summary>
/// 193 bytes: a flag byte, then raw 128- and 64-byte blocks; being byte arrays rather than strings,
/// their text encoding is left to the code that fills and reads them.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct EventTitleAndZoneNotify
{
	public byte isLocalData;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 128)]
	public byte[] eventTitle;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] zoneName;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ExceptionCapData
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 22)]
	public byte[] robotcapex;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ExceptionRecoverCardData
{
	public byte teamid;
	public byte robotid;
	public byte exception;
}

public enum ExchangeIndex
{
	red = 1,
	blue = 2,
}

/// <summary>
/// 35 bytes: six single bytes, six 4-byte floats from offset 6, then five bytes from offset 30.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProState
{
	public byte robot_id;
	public byte is_online;
	public byte radar_state;
	public byte rfid_state;
	public byte IR1;
	public byte IR2;
	public float x;
	public float y;
	public float z;
	public float pitch;
	public float roll;
	public float yaw;
	public byte error_code;
	public byte goldCount;
	public byte silverCount;
	public byte state;
	public byte mineral_rfid_state;
}

/// <summary>
/// 6 bytes: a 4-byte teamID, then two bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct ExchangeStateNotify
{
	public int teamID;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
	public byte[] IDs;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct FeipoData
{
	public byte teamid;
	public byte robotid;
	public byte feipoid;
}

/// <summary>
/// 9 bytes: three single bytes, then three ushorts at offsets 3, 5 and 7; FirePointStatusSyncData
/// holds two, 18 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct FirePointStatus
{
	public byte status;
	public byte online;
	public byte curRobot;
	public ushort currentHp;
	public ushort totalHp;
	public ushort errorCode;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct FirePointStatusSyncData
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
	public FirePointStatus[] firePointStatus;
}
