# Starts the site as `make run` does, tries both handlers, then stops what it started.
setsid make run > /dev/null 2>&1 &
site=$!
d=$(mktemp -d)
u=http://127.0.0.1:8080
passed=0 failed=0
ok() { if [ $? = 0 ]; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1"; fi; }
for i in $(seq 60); do curl -sf -o /dev/null $u/view.ashx && break; sleep 1; done

curl -s $u/view.ashx | grep -qxF "<ul><li><a href='page.ashx?p=0'>Chapter One</a></li><ul><li><a href='page.ashx?p=1'>Section Two</a></li></ul></ul><ul><li><a href='page.ashx?p=2'>Chapter Three</a></li><ul><li><a href='page.ashx?p=3'>Section Four</a></li></ul></ul>"
ok view
curl -s -o $d/0 -w %{content_type} $u/page.ashx?p=0 | grep -qx image/jpeg && file $d/0 | grep -q 'JPEG.* 500x334,'
ok 'page 0'
curl -s -o $d/1 $u/page.ashx?p=1 && file $d/1 | grep -q 'JPEG.* 500x334,' && ! cmp -s $d/0 $d/1
ok 'page 1'
curl -s -o /dev/null -w %{http_code} $u/page.ashx?p=4 | grep -qx 500
ok 'page past the last'

kill -- -$site
rm -r $d
echo "$passed passed, $failed failed"
[ $failed = 0 ]
