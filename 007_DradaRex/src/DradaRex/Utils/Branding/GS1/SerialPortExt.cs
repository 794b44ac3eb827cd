using System.IO.Ports;

namespace DradaRex.Utils.Branding.GS1 {

    static class SerialPortExt {

        public static void Write(this SerialPort serialport, params byte[] buffer) {
            serialport.Write(buffer, 0, buffer.Length);
        }

        public static void Write(this SerialPort serialport, int timeout, params byte[] buffer) {
            if (serialport.WriteTimeout != timeout) {
                serialport.WriteTimeout = timeout;
            }

            serialport.Write(buffer);
        }

        public static byte Read(this SerialPort serialport, int timeout) {
            if (serialport.ReadTimeout != timeout) {
                serialport.ReadTimeout = timeout;
            }

            return (byte) serialport.ReadByte();
        }

    }

}
