using UnityEngine;

//! 扣血类型
public enum ReduceHPType {
    /// <summary>
    /// Numbering starts at 1, so no member is 0 and a zeroed value matches none of them;
    /// ert_GMEndGame is 13.
    /// </summary>
    ert_Unknow = 1,                //! 未知
    ert_17mm,                   //! 17毫米弹丸
    ert_42mm,                   //! 42毫米弹丸
    ert_Crash,                  //! 碰撞
    ert_Missile,                //! 导弹
    ert_ShootSpeedLimit,        //! 射速超限
    ert_ShootHeatLimit,         //! 射热超限
    ert_ChassisPowerLimit,      //! 底盘功率超限
    ert_RobotOffline,           //! 未在线
    ert_ModuleOffline,          //! 模块离线
    ert_Warning,                //! 警告
    ert_Faxia,                  //! 法阵
    ert_GMEndGame               //! 结束游戏
};
