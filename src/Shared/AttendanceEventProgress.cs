using System;

namespace Shared
{
    /// <summary>
    /// Attendance progress for one event group; totalAttendanceDay counts days checked in, not days
    /// since the event started.
    /// </summary>
    public class AttendanceEventProgress
    {
        public int          eventGroup        ;//GroupEventTable.ID -출석 이벤트는 추가를 위하여 테이블을 따로 만들었음.
        public DateTime     lastAttendanceDate;//마지막 출첵 날짜
        public short        totalAttendanceDay;//총 출석 일수
    }
}
