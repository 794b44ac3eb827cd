internal delegate void DataEventHandler(object sender, fcrqxa e);
