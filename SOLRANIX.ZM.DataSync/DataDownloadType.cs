/*
 * Lists the download modes; FormDataSync's Load hands its sync thread true only for All.
 */
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.DataSync;

public enum DataDownloadType {
	NONE,
	All,
	Inc
}
