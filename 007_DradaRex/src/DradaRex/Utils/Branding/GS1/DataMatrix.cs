using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils.Branding.GS1 {

    static class DataMatrix {

        private static readonly List<DataMatrixSize> _sizes = new List<DataMatrixSize> {
            new DataMatrixSize { id = 1,  size = 21,  dataBlock = 7    },
            new DataMatrixSize { id = 2,  size = 25,  dataBlock = 14   },
            new DataMatrixSize { id = 3,  size = 29,  dataBlock = 24   },
            new DataMatrixSize { id = 4,  size = 33,  dataBlock = 34   },
            new DataMatrixSize { id = 5,  size = 37,  dataBlock = 44   },
            new DataMatrixSize { id = 6,  size = 41,  dataBlock = 58   },
            new DataMatrixSize { id = 7,  size = 45,  dataBlock = 64   },
            new DataMatrixSize { id = 8,  size = 49,  dataBlock = 84   },
            new DataMatrixSize { id = 9,  size = 53,  dataBlock = 98   },
            new DataMatrixSize { id = 10, size = 57,  dataBlock = 119  },
            new DataMatrixSize { id = 11, size = 61,  dataBlock = 137  },
            new DataMatrixSize { id = 12, size = 65,  dataBlock = 155  },
            new DataMatrixSize { id = 13, size = 69,  dataBlock = 177  },
            new DataMatrixSize { id = 14, size = 73,  dataBlock = 194  },
            new DataMatrixSize { id = 15, size = 77,  dataBlock = 220  },
            new DataMatrixSize { id = 16, size = 81,  dataBlock = 250  },
            new DataMatrixSize { id = 17, size = 85,  dataBlock = 280  },
            new DataMatrixSize { id = 18, size = 89,  dataBlock = 310  },
            new DataMatrixSize { id = 19, size = 93,  dataBlock = 338  },
            new DataMatrixSize { id = 20, size = 97,  dataBlock = 382  },
            new DataMatrixSize { id = 21, size = 101, dataBlock = 403  },
            new DataMatrixSize { id = 22, size = 105, dataBlock = 439  },
            new DataMatrixSize { id = 23, size = 109, dataBlock = 461  },
            new DataMatrixSize { id = 24, size = 113, dataBlock = 511  },
            new DataMatrixSize { id = 25, size = 117, dataBlock = 535  },
            new DataMatrixSize { id = 26, size = 121, dataBlock = 593  },
            new DataMatrixSize { id = 27, size = 125, dataBlock = 625  },
            new DataMatrixSize { id = 28, size = 129, dataBlock = 658  },
            new DataMatrixSize { id = 29, size = 133, dataBlock = 698  },
            new DataMatrixSize { id = 30, size = 137, dataBlock = 742  },
            new DataMatrixSize { id = 31, size = 141, dataBlock = 790  },
            new DataMatrixSize { id = 32, size = 145, dataBlock = 842  },
            new DataMatrixSize { id = 33, size = 149, dataBlock = 898  },
            new DataMatrixSize { id = 34, size = 153, dataBlock = 958  },
            new DataMatrixSize { id = 35, size = 157, dataBlock = 983  },
            new DataMatrixSize { id = 36, size = 161, dataBlock = 1051 },
            new DataMatrixSize { id = 37, size = 165, dataBlock = 1093 },
            new DataMatrixSize { id = 38, size = 169, dataBlock = 1139 },
            new DataMatrixSize { id = 39, size = 173, dataBlock = 1219 },
            new DataMatrixSize { id = 40, size = 177, dataBlock = 1273 }
        };

        public static DataMatrixSize GetDataMatrixSize(byte[] data) {
            var size = _sizes
                .OrderBy(x => x.dataBlock)
                .FirstOrDefault(x => x.dataBlock > data.Length)
                ?? _sizes.OrderBy(x => x.dataBlock).LastOrDefault(x => x.dataBlock == data.Length);

            if (size == null) {
                throw new NotSupportedException();
            }

            return size;
        }

        /// <summary />
        public static int Count(this DataMatrixSize uds, int numData) {
            return numData / uds.size;
        }

        /// <summary />
        public static int Count(this DataMatrixSize uds, int numData, int numLines) {
            int i = Count(uds, numData);
            int lines = i * uds.size + 1;

            while (lines > numLines && i > 1) {
                i--;
                lines = i * uds.size;
            }

            return i;
        }

    }

}
