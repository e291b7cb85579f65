/*
 * Confirmation dialog. A SetWidget overload stores either a GM command string or one or more proto
 * structs with an id, and shows a message cut to 40 characters. Confirm sends whatever was stored
 * and then destroys the panel through PannelManager; cancel only destroys it.
 */
using TMPro;
using UnityEngine;


public class ConfirmWidget : MonoBehaviour
{
    public ComplexBtn btn_confirm;
    public ComplexBtn btn_cansel;

    public TextMeshPro messagePro;

    private object m_proto;
    private object[] m_protoArr;
    private int m_protoid;

    private string gm_comment = string.Empty;
    // Start is called before the first frame update
    void Start()
    {
        this.InitButtonCallback();
    }

    public void SetWidget(string _comment, string _message)
    {
        // Messages over 40 characters keep their first 40, so a 55-character text shows 40.
        if (_message.Length > 40)
            _message = _message.Substring(0, 40);
        gm_comment = _comment;
        messagePro.text = _message;
    }

    public void SetWidget(string _comment, string _message,float _size)
    {
        if (_message.Length > 40)
            _message = _message.Substring(0, 40);
        gm_comment = _comment;
        messagePro.text = _message;
        messagePro.fontSize = _size;
    }

    public void SetWidget(string _comment,string _messageFormat,params object[] _paramslist)
    {
        gm_comment = _comment;
        // This overload formats first and truncates the formatted result.
        string msg = string.Format(_messageFormat, _paramslist);
        if (msg.Length > 40)
            msg = msg.Substring(0, 40);
        messagePro.text = msg;
    }

    public void SetWidget(string label, int protoid, object proto)
    {
        if (label.Length > 40)
            label = label.Substring(0, 40);
        messagePro.text = label;
        // The proto overloads leave gm_comment as it was, so on a fresh widget only the proto is
        // sent.
        this.m_proto = proto;
        this.m_protoid = protoid;
    }

    public void SetWidget(string label, int protoid, object[] protoArr)
    {
        if (label.Length > 40)
            label = label.Substring(0, 40);
        messagePro.text = label;
        this.m_protoArr = protoArr;
        this.m_protoid = protoid;
    }

    private void InitButtonCallback()
    {
        this.btn_confirm.AddListener(this.OnSendGMComment);
        this.btn_cansel.AddListener(this.OnCloseWidget);
    }

    private void OnSendGMComment()
    {
        if (!string.IsNullOrEmpty(this.gm_comment))
        {
            GMWidget.SendGMComment(this.gm_comment);
        }
        if (this.m_proto != null)
        {
            NetManager.Instance.SendProto(m_protoid, ProtoManager.StructToBytes(this.m_proto));
        }
        if (this.m_protoArr != null)
        {
            // Each array element goes out as its own packet under the same proto id.
            foreach (object item in m_protoArr)
	        {
                NetManager.Instance.SendProto(m_protoid, ProtoManager.StructToBytes(item));
            }
        }

        PannelManager.DestroyPannel();
    }

    private void OnCloseWidget()
    {
        PannelManager.DestroyPannel();
    }
}
