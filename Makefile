BIN = src/serverside/bin

$(BIN)/stubs.dll: stubs/*.cs
	mkdir -p $(BIN)
	mcs -t:library -r:System.Drawing -r:System.Web.Extensions -out:$@ stubs/*.cs

run: $(BIN)/stubs.dll
	fastcgi-mono-server4 /applications=/:src/serverside /socket=tcp:127.0.0.1:9000 & \
	trap "kill $$!" EXIT; nginx -p "$$PWD/" -c nginx.conf

test: $(BIN)/stubs.dll
	sh test.sh
