namespace SollaVex.Internet.Events {
    /// <summary>
    /// คลาสสำหรับสร้างอาร์กิวเมนต์ประเภทต่างๆ ให้กับอีเว้นท์
    /// </summary>
    /// <typeparam name="T">ชนิดข้อมูลของอาร์กิวเมนต์ ใช้ global::System.String เป็นต้น</typeparam>
    public class EventArguments<T> : global::System.EventArgs {
        #region Constructor(s)

        /// <summary>
        /// สำหรับสร้างอาร์กิวเมนต์
        /// </summary>
        /// <param name="value">ค่าของอาร์กิวเมนต์ ตามที่ <paramref name="T"/> กำหนด</param>
        public EventArguments(T value) {
            // กำหนดค่าของอาร์กิวเมนต์
            this.Value = value;
        }

        #endregion

        #region Public: Properties

        /// <summary>
        /// ค่าของอาร์กิวเมนต์
        /// </summary>
        public T Value { get; private set; }

        #endregion
    }
}
