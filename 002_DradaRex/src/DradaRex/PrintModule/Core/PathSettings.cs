using System;
using DradaRex.PrintModule.Core;

namespace DradaRex.PrintModule.Core {
    internal class PathSettings {
        private String filePath;
        private String configPath;

        public PathSettings() {
        }

        public String FilePath {
            get {
                return this.filePath;
            }
            set {
                this.filePath = value;
            }
        }

        public String ConfigPath {
            get {
                return this.configPath;
            }
            set {
                this.configPath = value;
            }
        }
    }
}
